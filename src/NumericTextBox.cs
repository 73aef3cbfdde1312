using System.Globalization;
using System.Windows.Forms;

namespace Lormebex.Common
{
	/// <summary>
	/// A text box for a number; a dot or a comma separates the decimals, other text reads as 0.
	/// </summary>
	public class NumericTextBox : TextBox
	{
		public double DoubleValue
		{
			get
			{
				double d;
				return double.TryParse(Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
			}
		}

		public int IntValue
		{
			get { return (int)System.Math.Round(DoubleValue); }
		}
	}
}
