using System;
using System.Collections;
using System.Drawing;

namespace Lormebex.Printing
{
	/// <summary>
	/// A chart: a curve through its nodes, interpolated on the log-odds scale of a percentage and
	/// held flat beyond the first and last node, with labelled points on it.
	/// </summary>
	public class Wykres
	{
		public string OpisX, OpisY;
		public float MaxX, MaxY;
		public PointF[] Krzywa;
		public ArrayList Punkty = new ArrayList();
		public ArrayList Etykiety = new ArrayList();

		public Wykres(string opisX, string opisY, float maxX, float maxY, PointF[] krzywa)
		{
			OpisX = opisX;
			OpisY = opisY;
			MaxX = maxX;
			MaxY = maxY;
			Krzywa = krzywa;
		}

		/// <summary>
		/// The curve's value at x.
		/// </summary>
		public double getVal(double x)
		{
			int i = 1;
			while (i < Krzywa.Length - 1 && x > Krzywa[i].X) i++;
			PointF a = Krzywa[i - 1], b = Krzywa[i];
			double t = Math.Max(0, Math.Min(1, (x - a.X) / (b.X - a.X)));
			double logit = Logit(a.Y) + t * (Logit(b.Y) - Logit(a.Y));
			return 100 / (1 + Math.Exp(-logit));
		}

		private static double Logit(double procent)
		{
			return Math.Log(procent / (100 - procent));
		}

		public void ClearPoints()
		{
			Punkty.Clear();
			Etykiety.Clear();
		}

		public void InsertPoint(PointF punkt, string etykieta, int index)
		{
			Punkty.Insert(index, punkt);
			Etykiety.Insert(index, etykieta);
		}
	}
}
