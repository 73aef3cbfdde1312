/*
 * Draws a value against its reference band as a small bar. The control starts hidden, and OnPaint
 * draws through the public Draw, which accepts any Graphics and rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lormebex.Printing
{
	/// <summary>
	/// A value against its norm: the 5th-95th centile band, the mean and the value, on screen and in print.
	/// </summary>
	public class NormDraw : Control
	{
		public GA_Mean_5_95 Norma;
		public double Wartosc;

		public NormDraw()
		{
			this.Size = new Size(150, 16);
			this.Visible = false;
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics, ClientRectangle);
		}

		public void Draw(Graphics g, Rectangle r)
		{
			// Nothing is drawn until a norm is assigned.
			if (Norma == null) return;
			double szer = Norma.P95 - Norma.P5;
			// The scale covers both the band and the value, widened by half the band width on each
			// side. With P5 10, P95 20 and value 25, the axis runs from 5 to 30, which puts the
			// value at 80% of the width.
			double od = Math.Min(Norma.P5, Wartosc) - szer / 2, zakres = Math.Max(Norma.P95, Wartosc) + szer / 2 - od;
			Func<double, float> x = delegate(double v) { return r.Left + (float)((v - od) / zakres * (r.Width - 1)); };
			g.DrawRectangle(Pens.Gray, r.Left, r.Top + 2, r.Width - 1, r.Height - 5);
			g.FillRectangle(Brushes.LightGreen, x(Norma.P5), r.Top + 3, x(Norma.P95) - x(Norma.P5), r.Height - 6);
			g.DrawLine(Pens.DarkGreen, x(Norma.Mean), r.Top + 2, x(Norma.Mean), r.Bottom - 3);
			g.FillEllipse(Brushes.Red, x(Wartosc) - 3, r.Top + r.Height / 2 - 3, 6, 6);
		}
	}
}
