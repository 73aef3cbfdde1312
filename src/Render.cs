using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;

namespace Lormebex.Printing
{
	/// <summary>
	/// The printed report: text in its fonts, new lines, margins and custom drawings, laid out
	/// with word wrap over as many pages as they need.
	/// </summary>
	public class Render : PrintDocument
	{
		public delegate void CustomDraw(Graphics g, Rectangle r);

		public static Font DefaultFont = new Font(FontFamily.GenericSansSerif, 10);
		public static Font DefaultBoldFont = new Font(DefaultFont, FontStyle.Bold);
		public static Font DefaultUnderlineFont = new Font(DefaultFont, FontStyle.Underline);

		private static readonly object NOWA_LINIA = new object(), MARGINES = new object(), BEZ_MARGINESU = new object();
		private static readonly Size RYSUNEK = new Size(150, 14);

		private ArrayList jobs = new ArrayList();
		private StringBuilder text = new StringBuilder();
		private StringFormat format = new StringFormat(StringFormat.GenericTypographic);

		// The place reached in the jobs, kept from one page to the next.
		private int job;
		private Font font;
		private float lewy;

		public Render()
		{
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
		}

		public void Write(string s)
		{
			foreach (string slowo in Regex.Split(s, "(?<= )"))
				if (slowo.Length > 0) jobs.Add(slowo);
			text.Append(s);
		}

		public void Font(Font font)
		{
			jobs.Add(font);
		}

		public void NewLine()
		{
			jobs.Add(NOWA_LINIA);
			text.Append("\n");
		}

		/// <summary>
		/// Later lines start at the current x.
		/// </summary>
		public void SetMargin()
		{
			jobs.Add(MARGINES);
		}

		public void ResetMargin()
		{
			jobs.Add(BEZ_MARGINESU);
		}

		public void Custom(CustomDraw draw)
		{
			jobs.Add(draw);
		}

		public override string ToString()
		{
			return text.ToString();
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			job = 0;
			font = DefaultFont;
			lewy = float.NaN;
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			Graphics g = e.Graphics;
			Rectangle m = e.MarginBounds;
			if (float.IsNaN(lewy)) lewy = m.Left;
			// Printed under Mono, text comes out in points rather than in the page's 1/100 inch.
			float tekst = Type.GetType("Mono.Runtime") != null && !PrintController.IsPreview ? 0.72f : 1f;
			float x = lewy, y = m.Top;
			for (; job < jobs.Count; job++)
			{
				object j = jobs[job];
				float h = font.GetHeight(g);
				if (j is Font) font = (Font)j;
				else if (j == NOWA_LINIA) { x = lewy; y += h; }
				else if (j == MARGINES) lewy = x;
				else if (j == BEZ_MARGINESU) lewy = m.Left;
				else
				{
					float w = j is string ? g.MeasureString((string)j, font, PointF.Empty, format).Width : RYSUNEK.Width;
					if (x + w > m.Right && x > lewy) { x = lewy; y += h; }
					if (y + h > m.Bottom && y > m.Top)
					{
						e.HasMorePages = true;
						return;
					}
					if (j is string)
					{
						GraphicsState stan = g.Save();
						g.ScaleTransform(tekst, tekst);
						g.DrawString((string)j, font, Brushes.Black, x, y, format);
						g.Restore(stan);
					}
					else ((CustomDraw)j)(g, new Rectangle((int)x, (int)y, RYSUNEK.Width, Math.Min(RYSUNEK.Height, (int)h)));
					x += w;
				}
			}
			e.HasMorePages = false;
		}
	}
}
