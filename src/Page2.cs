/*
 * Builds the biometry page and recomputes all of it on every edit. Each measurement's TextChanged
 * and each method check box's CheckedChanged run Przelicz. Przelicz refreshes the five method
 * panels through Wpisz, averages their ages, then fills the four ratios and the six weight
 * estimates. Empty or unreadable measurements enter as 0 through DoubleValue.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Fetal biometry: the measurements, the age by each formula (check box k of a panel stands
	/// for entry k of its Oblicz*_NEW2014 list), the mean age, the ratios and the weights.
	/// </summary>
	public class Page2 : UserControl
	{
		public ItemSelector PlodSelector;
		public FlowLayoutPanel RuchyPloduGroup;
		public RadioButton RuchyNiewidoczne;
		public NumericTextBox CRL, BPD, HC, AC, FL;
		public NormDraw normDrawCRL, normDrawBPD;
		public FlowLayoutPanel CRLPanel, BPDPanel, HCPanel, ACPanel, FLPanel, BWPanel;
		public CheckBox checkBox22, checkBox23, checkBox24, checkBox25, checkBox26;
		public CheckBox checkBox1, checkBox2, checkBox4, checkBox5, w5checkBox;
		public CheckBox checkBox6, checkBox7, checkBox8, checkBox9;
		public CheckBox checkBox14, checkBox17, checkBox18, checkBox19;
		public CheckBox checkBox20, checkBox27, checkBox28, checkBox29, checkBox30;
		public TextBox SredniWiekCiazy, TerminCRL, FLBPD, FLHC, FLAC, HCAC;
		public TextBox ShepardBW, CampbellBW, Hadlock1BW, Hadlock2BW, Hadlock3BW, Hadlock4BW;
		public CheckBox checkBoxCRL;

		public Page2()
		{
			InitializeComponent();
			Przelicz(null, null);
		}

		public bool CiazaMnoga
		{
			set { PlodSelector.Visible = value; }
		}

		private void InitializeComponent()
		{
			this.PlodSelector = new ItemSelector();
			this.RuchyPloduGroup = new FlowLayoutPanel();
			this.RuchyNiewidoczne = FunHelp.radia(RuchyPloduGroup, "Ruchy płodu:", "widoczne", "niewidoczne")[1];
			this.CRL = new NumericTextBox();
			this.BPD = new NumericTextBox();
			this.HC = new NumericTextBox();
			this.AC = new NumericTextBox();
			this.FL = new NumericTextBox();
			this.normDrawCRL = new NormDraw();
			this.normDrawBPD = new NormDraw();
			this.CRLPanel = Metody(checkBox22 = new CheckBox(), checkBox23 = new CheckBox(), checkBox24 = new CheckBox(), checkBox25 = new CheckBox(), checkBox26 = new CheckBox());
			this.BPDPanel = Metody(checkBox1 = new CheckBox(), checkBox2 = new CheckBox(), checkBox4 = new CheckBox(), checkBox5 = new CheckBox(), w5checkBox = new CheckBox());
			this.HCPanel = Metody(checkBox6 = new CheckBox(), checkBox7 = new CheckBox(), checkBox8 = new CheckBox(), checkBox9 = new CheckBox());
			this.ACPanel = Metody(checkBox14 = new CheckBox(), checkBox17 = new CheckBox(), checkBox18 = new CheckBox(), checkBox19 = new CheckBox());
			this.FLPanel = Metody(checkBox20 = new CheckBox(), checkBox27 = new CheckBox(), checkBox28 = new CheckBox(), checkBox29 = new CheckBox(), checkBox30 = new CheckBox());
			this.SredniWiekCiazy = new TextBox { ReadOnly = true };
			this.TerminCRL = new TextBox { ReadOnly = true };
			this.checkBoxCRL = new CheckBox { Text = "drukuj", AutoSize = true };
			this.FLBPD = new TextBox { ReadOnly = true, Width = 50 };
			this.FLHC = new TextBox { ReadOnly = true, Width = 50 };
			this.FLAC = new TextBox { ReadOnly = true, Width = 50 };
			this.HCAC = new TextBox { ReadOnly = true, Width = 50 };
			this.BWPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, BorderStyle = BorderStyle.FixedSingle };
			string[] masy = { "Shepard", "Campbell", "Hadlock (AC, FL)", "Hadlock (BPD, AC, FL)", "Hadlock (HC, AC, FL)", "Hadlock (BPD, HC, AC, FL)" };
			TextBox[] pola = { ShepardBW = new TextBox(), CampbellBW = new TextBox(), Hadlock1BW = new TextBox(), Hadlock2BW = new TextBox(), Hadlock3BW = new TextBox(), Hadlock4BW = new TextBox() };
			FunHelp.uloz(BWPanel, "Przypuszczalna masa płodu [g]:");
			for (int i = 0; i < pola.Length; i++)
			{
				pola[i].ReadOnly = true;
				pola[i].Width = 60;
				BWPanel.Controls.Add(FunHelp.rzad(new CheckBox { Text = masy[i], Width = 200 }, pola[i]));
			}

			foreach (NumericTextBox pomiar in new NumericTextBox[] { CRL, BPD, HC, AC, FL })
				pomiar.TextChanged += new EventHandler(Przelicz);
			foreach (Control panel in new Control[] { CRLPanel, BPDPanel, HCPanel, ACPanel, FLPanel })
				foreach (CheckBox box in panel.Controls)
					box.CheckedChanged += new EventHandler(Przelicz);

			FunHelp.strona(this, PlodSelector, RuchyPloduGroup,
				FunHelp.rzad("CRL [mm]:", CRL, normDrawCRL), CRLPanel,
				FunHelp.rzad("BPD [mm]:", BPD, normDrawBPD), BPDPanel,
				FunHelp.rzad("HC [mm]:", HC), HCPanel,
				FunHelp.rzad("AC [mm]:", AC), ACPanel,
				FunHelp.rzad("FL [mm]:", FL), FLPanel,
				FunHelp.rzad("Średni wiek ciążowy z biometrii:", SredniWiekCiazy),
				FunHelp.rzad("Termin porodu wg biometrii:", TerminCRL, checkBoxCRL),
				FunHelp.rzad("FL/BPD [%]:", FLBPD, "FL/HC [%]:", FLHC, "FL/AC [%]:", FLAC, "HC/AC [%]:", HCAC),
				BWPanel);
			this.Name = "Page2";
		}

		/// <summary>
		/// Sizes each box to its text and lays the boxes in one bordered row. The order given is
		/// the index that Wpisz uses for entries.
		/// </summary>
		private static FlowLayoutPanel Metody(params CheckBox[] boxes)
		{
			foreach (CheckBox box in boxes)
				box.AutoSize = true;
			FlowLayoutPanel panel = FunHelp.rzad(boxes);
			panel.BorderStyle = BorderStyle.FixedSingle;
			return panel;
		}

		/// <summary>
		/// Puts each formula's entry into its box, then fills the mean age, the ratios and the weights.
		/// </summary>
		private void Przelicz(object sender, EventArgs e)
		{
			Wpisz(CRLPanel, FunHelp.ObliczCRL_NEW2014(CRL.DoubleValue));
			Wpisz(BPDPanel, FunHelp.ObliczBPD_NEW2014(BPD.DoubleValue));
			Wpisz(HCPanel, FunHelp.ObliczHC_NEW2014(HC.DoubleValue));
			Wpisz(ACPanel, FunHelp.ObliczAC_NEW2014(AC.DoubleValue));
			Wpisz(FLPanel, FunHelp.ObliczFL_NEW2014(FL.DoubleValue));
			Point suma = new Point(0, 0);
			// Offset adds each panel's X and Y after Wpisz has refreshed the panels. The mean uses
			// integer division: X 250 over Y 3 gives 83. Y 0 leaves the field empty instead of
			// dividing by zero.
			foreach (Control panel in new Control[] { CRLPanel, BPDPanel, HCPanel, ACPanel, FLPanel })
				suma.Offset(FunHelp.sumaWeek(panel));
			SredniWiekCiazy.Text = suma.Y > 0 ? FunHelp.TydzienDzien(suma.X / suma.Y) : "";
			FLBPD.Text = FunHelp.procent(FL.DoubleValue, BPD.DoubleValue);
			FLHC.Text = FunHelp.procent(FL.DoubleValue, HC.DoubleValue);
			FLAC.Text = FunHelp.procent(FL.DoubleValue, AC.DoubleValue);
			HCAC.Text = FunHelp.procent(HC.DoubleValue, AC.DoubleValue);
			// Same order as masy, so index k passed to masaPlodu lines up with the k-th name
			// there.
			TextBox[] pola = { ShepardBW, CampbellBW, Hadlock1BW, Hadlock2BW, Hadlock3BW, Hadlock4BW };
			for (int k = 0; k < pola.Length; k++)
				pola[k].Text = FunHelp.masaPlodu(k, BPD.DoubleValue, HC.DoubleValue, AC.DoubleValue, FL.DoubleValue);
		}

		private static void Wpisz(Control panel, ArrayList entries)
		{
			for (int k = 0; k < entries.Count; k++)
			{
				// Only Text and Tag change, so CheckedChanged does not fire again. Tag gets the
				// whole entry. The text is part 0, plus ": " and part 3 when part 3 is not empty,
				// so A and B give "A: B". The panel needs at least entries.Count controls.
				string[] t = FunHelp.splitBiometry((string)entries[k]);
				panel.Controls[k].Tag = entries[k];
				panel.Controls[k].Text = t[0] + (t[3] == "" ? "" : ": " + t[3]);
			}
		}
	}
}
