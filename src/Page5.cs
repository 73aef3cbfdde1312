/*
 * Builds the heart-view checklist. Each view is one row of Zarodek2Group holding a check box, a
 * two-option radio group and a finding text box, with a free comment below.
 */
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Heart: the views to report (Zarodek2Group's boxes, in bit order) with their findings.
	/// </summary>
	public class Page5 : UserControl
	{
		public ItemSelector Zarodek2Selector;
		public FlowLayoutPanel Zarodek2Group;
		public FlowLayoutPanel radioGroup4jam, radioGroupNaplyw, radioGroupLOdplyw, radioGroupZastawMitr, radioGroupLuk, radioGroupPOdplyw, radioGroupZastawka3;
		public TextBox text4jamy, textNaplyw, textOdplywLewa, textZastawkaMitralna, textBoxLuk, textOdplywPrawy, textzastawka3, textKomentarz;

		public Page5()
		{
			InitializeComponent();
		}

		public bool CiazaMnoga
		{
			set { Zarodek2Selector.Visible = value; }
		}

		private void InitializeComponent()
		{
			this.Zarodek2Selector = new ItemSelector();
			this.Zarodek2Group = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown };
			string[] obraz = { "prawidłowy", "nieprawidłowy" }, zastawka = { "bez cech niedomykalności", "niedomykalność" };
			this.text4jamy = Widok("obraz 4 jam", radioGroup4jam = new FlowLayoutPanel(), obraz);
			this.textNaplyw = Widok("obraz napływu do komór", radioGroupNaplyw = new FlowLayoutPanel(), obraz);
			this.textOdplywLewa = Widok("obraz odpływu z lewej komory", radioGroupLOdplyw = new FlowLayoutPanel(), obraz);
			this.textZastawkaMitralna = Widok("zastawka mitralna", radioGroupZastawMitr = new FlowLayoutPanel(), zastawka);
			this.textBoxLuk = Widok("obraz łuku aorty", radioGroupLuk = new FlowLayoutPanel(), obraz);
			this.textOdplywPrawy = Widok("obraz odpływu z prawej komory", radioGroupPOdplyw = new FlowLayoutPanel(), obraz);
			this.textzastawka3 = Widok("zastawka trójdzielna", radioGroupZastawka3 = new FlowLayoutPanel(), zastawka);
			this.textKomentarz = new TextBox { Width = 400 };
			FunHelp.strona(this, Zarodek2Selector, "Wstępna ocena serca:", FunHelp.uloz(Zarodek2Group), FunHelp.rzad("Komentarz:", textKomentarz));
			this.Name = "Page5";
		}

		/// <summary>
		/// Zarodek2Group must already exist. Rows are appended in call order, which sets the views'
		/// order.
		/// </summary>
		private TextBox Widok(string nazwa, FlowLayoutPanel grupa, string[] opcje)
		{
			TextBox opis = new TextBox { Width = 250 };
			FunHelp.radia(grupa, "", opcje);
			Zarodek2Group.Controls.Add(FunHelp.rzad(new CheckBox { Text = nazwa, Width = 220 }, grupa, opis));
			return opis;
		}
	}
}
