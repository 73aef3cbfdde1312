using System.Windows.Forms;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// One chorion's values.
	/// </summary>
	public class Kosmowka : UserControl
	{
		public TextBox Lokalizacja, Uwagi;

		public Kosmowka()
		{
			this.Lokalizacja = new TextBox { Width = 200 };
			this.Uwagi = new TextBox { Width = 300 };
			this.Controls.Add(FunHelp.rzad("Kosmówka - lokalizacja:", Lokalizacja, "uwagi:", Uwagi));
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Name = "Kosmowka";
		}
	}
}
