/*
 * Holds the free-text conclusions in one multiline, vertically scrolling text box that fills the
 * control; tytul holds "Wnioski".
 */
using System.Windows.Forms;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// The conclusions.
	/// </summary>
	public class PageSuma : UserControl
	{
		public string tytul = "Wnioski";
		public TextBox Wnioski;

		public PageSuma()
		{
			this.Wnioski = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
			this.Controls.Add(this.Wnioski);
			this.Name = "PageSuma";
		}
	}
}
