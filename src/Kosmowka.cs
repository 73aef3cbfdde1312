/*
 * One chorion's input row: a labelled location box and a labelled notes box, in a self-sizing row
 * that does not wrap.
 */
using System.Windows.Forms;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// One chorion's values.
	/// </summary>
	public class Kosmowka : FlowLayoutPanel
	{
		public TextBox Lokalizacja, Uwagi;

		public Kosmowka()
		{
			this.Lokalizacja = new TextBox { Width = 200 };
			this.Uwagi = new TextBox { Width = 300 };
			FunHelp.uloz(this, "Kosmówka - lokalizacja:", Lokalizacja, "uwagi:", Uwagi);
			this.Name = "Kosmowka";
		}
	}
}
