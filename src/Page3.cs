/*
 * Lays out the chorion, fetal-flow, adnexa and cervical-length sections on one page.
 */
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Chorion, flows, adnexa and cervix.
	/// </summary>
	public class Page3 : UserControl
	{
		public ItemSelector KosmowkaSelector;
		public Kosmowka Kosmowka;
		public Przeplywy PrzeplywyPlodu;
		public NumericTextBox DlugoscSzyjki;
		public TextBox Przydatki;

		public Page3()
		{
			InitializeComponent();
		}

		public bool CiazaMnoga
		{
			set
			{
				// Write-only; one flag shows or hides both the flows' selector and the chorion's
				// selector.
				PrzeplywyPlodu.PrzeplywySelector.Visible = value;
				KosmowkaSelector.Visible = value;
			}
		}

		private void InitializeComponent()
		{
			this.KosmowkaSelector = new ItemSelector();
			this.Kosmowka = new Kosmowka();
			this.PrzeplywyPlodu = new Przeplywy();
			this.DlugoscSzyjki = new NumericTextBox { Width = 50 };
			this.Przydatki = new TextBox { Width = 400 };
			FunHelp.strona(this, KosmowkaSelector, Kosmowka, "Przepływy płodu:", PrzeplywyPlodu,
				FunHelp.rzad("Przydatki:", Przydatki), FunHelp.rzad("Długość szyjki macicy [mm]:", DlugoscSzyjki));
			this.Name = "Page3";
		}
	}
}
