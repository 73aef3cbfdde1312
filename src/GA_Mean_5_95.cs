namespace Lormebex
{
	/// <summary>
	/// A reference range: the mean with its 5th and 95th centiles.
	/// </summary>
	public class GA_Mean_5_95
	{
		public double Mean;
		public double P5;
		public double P95;

		public GA_Mean_5_95(double mean, double p5, double p95)
		{
			Mean = mean;
			P5 = p5;
			P95 = p95;
		}
	}
}
