/*
 * Builds the fetal-anatomy form, and apart from the DV box it only lays out controls. Anatomia
 * makes each anatomy item: a titled radio group followed by a free-text box. The DV details row
 * starts hidden, and checkBoxPZyla shows or hides it.
 */
using System;
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Fetal anatomy: heart action, the anatomy items, sex, nasal bone, the DV flow.
	/// </summary>
	public class Page2b : UserControl
	{
		public ItemSelector PlodSelector;
		public FlowLayoutPanel ASPGroup, DetalicznaOcenaGroup, groupBoxPlec, KoscNosowaPanel, PSPD_przeplywPanelRadio;
		public FlowLayoutPanel groupBoxCzaszka, groupBoxSierp, groupBoxKomoryBoczne, groupBoxJamaBrzuszna, groupBoxZoladek, groupBoxPecherz, groupBoxKregoslup;
		public FlowLayoutPanel panelLG, panelPG, panelLD, panelPD;
		public RadioButton ASPNieobecneRadio;
		public NumericTextBox ASP, AspOs, KoscNosowaDlugosc, PSPD_dlug_ks, PSPD_dlug_pm, PSPD_falaA_ujemna, DVPIV;
		public NormDraw normDrawFHR, normDrawDVPIV;
		public TextBox AspLokalizacja, NieprawidlowaDetaliczna, PSPD_komentarz;
		public TextBox textBoxCzaszka, textBoxSierp, textBoxKomoryBoczne, textBoxJamaBrzuszna, textBoxZoladek, textBoxPecherz, textBoxKregoslup;
		public TextBox textBoxKonczynaLG, textBoxKonczynaPG, textBoxKonczynaLD, textBoxKonczynaPD;
		public CheckBox checkBoxWidokPepowiny, KoscNosowaCheck, checkBoxDlKosSz, checkBoxPZyla;
		private FlowLayoutPanel panelDV;

		public Page2b()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only; true shows the fetus selector.
		/// </summary>
		public bool CiazaMnoga
		{
			set { PlodSelector.Visible = value; }
		}

		private void InitializeComponent()
		{
			this.PlodSelector = new ItemSelector();
			this.ASPGroup = new FlowLayoutPanel();
			this.ASPNieobecneRadio = FunHelp.radia(ASPGroup, "Akcja serca (FHR):", "obecna", "nieobecna", "nie uwidoczniono")[1];
			this.ASP = new NumericTextBox { Width = 50 };
			this.normDrawFHR = new NormDraw();
			this.ASPGroup.Controls.AddRange(new Control[] { ASP, normDrawFHR });
			this.AspLokalizacja = new TextBox();
			this.AspOs = new NumericTextBox { Width = 50 };
			this.DetalicznaOcenaGroup = new FlowLayoutPanel();
			FunHelp.radia(DetalicznaOcenaGroup, "Detaliczna ocena anatomii płodu:", "nie stwierdzono nieprawidłowości", "stwierdzono nieprawidłowości");
			this.NieprawidlowaDetaliczna = new TextBox { Width = 300 };
			this.DetalicznaOcenaGroup.Controls.Add(NieprawidlowaDetaliczna);

			string[] m = { "prawidłowy", "nieprawidłowy", "nie uwidoczniono" }, n = { "prawidłowe", "nieprawidłowe", "nie uwidoczniono" }, z = { "prawidłowa", "nieprawidłowa", "nie uwidoczniono" };
			this.textBoxCzaszka = Anatomia(groupBoxCzaszka = new FlowLayoutPanel(), "Kształt czaszki:", m);
			this.textBoxSierp = Anatomia(groupBoxSierp = new FlowLayoutPanel(), "Sierp mózgu:", m);
			this.textBoxKomoryBoczne = Anatomia(groupBoxKomoryBoczne = new FlowLayoutPanel(), "Sploty naczyniówkowe komór bocznych:", n);
			this.textBoxJamaBrzuszna = Anatomia(groupBoxJamaBrzuszna = new FlowLayoutPanel(), "Ściany boczne jamy brzusznej:", n);
			this.textBoxZoladek = Anatomia(groupBoxZoladek = new FlowLayoutPanel(), "Żołądek:", m);
			this.textBoxPecherz = Anatomia(groupBoxPecherz = new FlowLayoutPanel(), "Pęcherz moczowy:", m);
			this.textBoxKregoslup = Anatomia(groupBoxKregoslup = new FlowLayoutPanel(), "Kręgosłup:", m);
			this.textBoxKonczynaLG = Anatomia(panelLG = new FlowLayoutPanel(), "Lewa kończyna górna:", z);
			this.textBoxKonczynaPG = Anatomia(panelPG = new FlowLayoutPanel(), "Prawa kończyna górna:", z);
			this.textBoxKonczynaLD = Anatomia(panelLD = new FlowLayoutPanel(), "Lewa kończyna dolna:", z);
			this.textBoxKonczynaPD = Anatomia(panelPD = new FlowLayoutPanel(), "Prawa kończyna dolna:", z);
			this.checkBoxWidokPepowiny = new CheckBox { Text = "uwidocznienie przyczepu pępowiny", AutoSize = true };

			this.groupBoxPlec = new FlowLayoutPanel();
			FunHelp.radia(groupBoxPlec, "Płeć:", "męska", "żeńska", "niemożliwa do oceny");
			this.groupBoxPlec.Controls.Add(new CheckBox { Text = "nie drukuj płci", AutoSize = true });

			this.KoscNosowaCheck = new CheckBox { Text = "Kość nosowa", AutoSize = true };
			this.KoscNosowaPanel = new FlowLayoutPanel();
			FunHelp.radia(KoscNosowaPanel, "", "widoczna", "niewidoczna");
			this.KoscNosowaDlugosc = new NumericTextBox { Width = 50 };
			this.checkBoxDlKosSz = new CheckBox { Text = "Długość kości szczękowej [mm]:", AutoSize = true };
			this.PSPD_dlug_ks = new NumericTextBox { Width = 50 };
			this.PSPD_dlug_pm = new NumericTextBox { Width = 50 };

			this.checkBoxPZyla = new CheckBox { Text = "Przepływ w przewodzie żylnym (DV)", AutoSize = true };
			this.checkBoxPZyla.CheckedChanged += new EventHandler(checkBoxPZyla_CheckedChanged);
			this.PSPD_przeplywPanelRadio = new FlowLayoutPanel();
			FunHelp.radia(PSPD_przeplywPanelRadio, "", "prawidłowa fala", "ujemna fala A", "zerowa fala A");
			this.PSPD_falaA_ujemna = new NumericTextBox { Width = 50 };
			this.DVPIV = new NumericTextBox { Width = 50 };
			this.normDrawDVPIV = new NormDraw();
			this.PSPD_komentarz = new TextBox { Width = 300 };
			this.panelDV = FunHelp.rzad(PSPD_przeplywPanelRadio, "Prędkość fali A [cm/s]:", PSPD_falaA_ujemna, "DV PIV:", DVPIV, normDrawDVPIV, "Komentarz:", PSPD_komentarz);
			this.panelDV.Visible = false;

			FunHelp.strona(this, PlodSelector,
				FunHelp.rzad(ASPGroup, "Lokalizacja serca:", AspLokalizacja, "Oś serca [°]:", AspOs),
				DetalicznaOcenaGroup, groupBoxCzaszka, groupBoxSierp, groupBoxKomoryBoczne, groupBoxJamaBrzuszna,
				checkBoxWidokPepowiny, groupBoxZoladek, groupBoxPecherz, FunHelp.rzad("Długość pęcherza moczowego [mm]:", PSPD_dlug_pm),
				groupBoxKregoslup, panelLG, panelPG, panelLD, panelPD, groupBoxPlec,
				FunHelp.rzad(KoscNosowaCheck, KoscNosowaPanel, "długość [mm]:", KoscNosowaDlugosc),
				FunHelp.rzad(checkBoxDlKosSz, PSPD_dlug_ks), checkBoxPZyla, panelDV);
			this.Name = "Page2b";
		}

		/// <summary>
		/// Adds the radio buttons to grupa before the text box, so the box ends the row. The caller
		/// keeps both grupa and the returned box.
		/// </summary>
		private static TextBox Anatomia(FlowLayoutPanel grupa, string tytul, string[] opcje)
		{
			TextBox opis = new TextBox { Width = 250 };
			FunHelp.radia(grupa, tytul, opcje);
			grupa.Controls.Add(opis);
			return opis;
		}

		private void checkBoxPZyla_CheckedChanged(object sender, EventArgs e)
		{
			// Follows the box on each change; the box and the row both start off.
			panelDV.Visible = checkBoxPZyla.Checked;
		}
	}
}
