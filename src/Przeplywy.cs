/*
 * Lays out the flow fields in one auto-sized column: PI, RI and S/D boxes for each vessel, the
 * umbilical-vein and notch radio groups, CPP, CPR and a comment. Nothing is computed here.
 */
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// The fetus's flows: umbilical artery and vein, middle cerebral artery, uterine arteries.
	/// </summary>
	public class Przeplywy : UserControl
	{
		public ItemSelector PrzeplywySelector;
		public CheckBox checkBoxZylapep;
		public FlowLayoutPanel panelZylaPepk, panelPrawaWciecie, panelLewaWciecie;
		public NumericTextBox PepowinaPI, PepowinaRI, PepowinaSD, SrodkowaPI, SrodkowaRI, SrodkowaSD;
		public NumericTextBox PrawaPI, PrawaRI, PrawaSD, LewaPI, LewaRI, LewaSD;
		public TextBox CPP, CPR, textBoxKomentarz;

		public Przeplywy()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.PrzeplywySelector = new ItemSelector();
			this.checkBoxZylapep = new CheckBox { Text = "Żyła pępowinowa:", AutoSize = true };
			this.panelZylaPepk = new FlowLayoutPanel();
			FunHelp.radia(panelZylaPepk, "", "prawidłowy", "pulsacyjny");
			this.panelPrawaWciecie = new FlowLayoutPanel();
			FunHelp.radia(panelPrawaWciecie, "wcięcie:", "obecne", "brak");
			this.panelLewaWciecie = new FlowLayoutPanel();
			FunHelp.radia(panelLewaWciecie, "wcięcie:", "obecne", "brak");
			NumericTextBox[] pola = { PepowinaPI = new NumericTextBox(), PepowinaRI = new NumericTextBox(), PepowinaSD = new NumericTextBox(),
				SrodkowaPI = new NumericTextBox(), SrodkowaRI = new NumericTextBox(), SrodkowaSD = new NumericTextBox(),
				PrawaPI = new NumericTextBox(), PrawaRI = new NumericTextBox(), PrawaSD = new NumericTextBox(),
				LewaPI = new NumericTextBox(), LewaRI = new NumericTextBox(), LewaSD = new NumericTextBox() };
			foreach (NumericTextBox pole in pola)
				pole.Width = 50;
			this.CPP = new TextBox { Width = 50 };
			this.CPR = new TextBox { Width = 50 };
			this.textBoxKomentarz = new TextBox { Width = 400 };
			this.Controls.Add(FunHelp.kolumna(PrzeplywySelector,
				FunHelp.rzad("Tętnica pępowinowa PI:", PepowinaPI, "RI:", PepowinaRI, "S/D:", PepowinaSD),
				FunHelp.rzad(checkBoxZylapep, panelZylaPepk),
				FunHelp.rzad("Tętnica środkowa mózgu PI:", SrodkowaPI, "RI:", SrodkowaRI, "S/D:", SrodkowaSD),
				FunHelp.rzad("CPP:", CPP, "CPR:", CPR),
				FunHelp.rzad("Prawa tętnica maciczna PI:", PrawaPI, "RI:", PrawaRI, "S/D:", PrawaSD, panelPrawaWciecie),
				FunHelp.rzad("Lewa tętnica maciczna PI:", LewaPI, "RI:", LewaRI, "S/D:", LewaSD, panelLewaWciecie),
				FunHelp.rzad("Komentarz:", textBoxKomentarz)));
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Name = "Przeplywy";
		}
	}
}
