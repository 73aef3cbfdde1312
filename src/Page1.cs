/*
 * Builds the exam-data page and keeps the gestational age current. Every change of the exam date,
 * any of the three reference dates or the chosen radio button reruns Przelicz, which writes Weeks
 * and WiekCiazowy. Changes of the pregnancy number and of the multiple-pregnancy box are only
 * passed on, as CiazaNumerChanged and PlodIloscChanged with this page as argument.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Exam data: the exam date, the date that dates the pregnancy, its number and the
	/// gestational age that follows from them.
	/// </summary>
	public class Page1 : UserControl
	{
		public event CiazaNumerChanged CiazaNumerChanged;
		public event PlodIloscChanged PlodIloscChanged;

		public OpisBadania Opis;
		public NumericUpDown CiazaNumer;
		public RadioButton radioButtonMiesiaczka, radioButtonTransfer, radioButton1;
		public DateTimePicker OstatniaMiesiaczka, DataTransferu, dataZnanaPorodu;
		public TextBox WiekCiazowy;
		public GroupBox groupBoxOpcjeBadania;
		public CheckBox checkBoxCiazaMnoga;
		private TableLayoutPanel tableDaty;

		/// <summary>
		/// The dates and date type saved for each pregnancy number.
		/// </summary>
		public Hashtable nrCiazy2DataMiesiaczki, nrCiazy2DataTransferu, nrCiazy2DataPorodu, nrCiazy2WybranyTypDaty;

		/// <summary>
		/// The gestational age in weeks, with their fraction.
		/// </summary>
		public double Weeks;

		public Page1()
		{
			InitializeComponent();
			// Fills Weeks and WiekCiazowy once, before any handler has fired.
			Przelicz(null, null);
		}

		private void InitializeComponent()
		{
			this.Opis = new OpisBadania();
			this.CiazaNumer = new NumericUpDown { Minimum = 1, Width = 50 };
			this.radioButtonMiesiaczka = new RadioButton { Text = "Ostatnia miesiączka", AutoSize = true, Checked = true };
			this.radioButtonTransfer = new RadioButton { Text = "Transfer zarodka", AutoSize = true };
			this.radioButton1 = new RadioButton { Text = "Znany termin porodu", AutoSize = true };
			this.OstatniaMiesiaczka = new DateTimePicker { Format = DateTimePickerFormat.Short };
			this.DataTransferu = new DateTimePicker { Format = DateTimePickerFormat.Short };
			this.dataZnanaPorodu = new DateTimePicker { Format = DateTimePickerFormat.Short };
			this.WiekCiazowy = new TextBox { ReadOnly = true };
			this.groupBoxOpcjeBadania = new GroupBox { Text = "Opcje badania", Visible = false, Height = 50 };
			this.checkBoxCiazaMnoga = new CheckBox { Text = "ciąża mnoga", AutoSize = true, Location = new System.Drawing.Point(10, 20) };
			this.tableDaty = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
			this.tableDaty.Controls.AddRange(new Control[] { radioButtonMiesiaczka, OstatniaMiesiaczka, radioButtonTransfer, DataTransferu, radioButton1, dataZnanaPorodu });
			this.groupBoxOpcjeBadania.Controls.Add(this.checkBoxCiazaMnoga);

			this.CiazaNumer.ValueChanged += new EventHandler(CiazaNumer_ValueChanged);
			this.checkBoxCiazaMnoga.CheckedChanged += new EventHandler(checkBoxCiazaMnoga_CheckedChanged);
			foreach (DateTimePicker data in new DateTimePicker[] { Opis.DataBadania, OstatniaMiesiaczka, DataTransferu, dataZnanaPorodu })
				data.ValueChanged += new EventHandler(Przelicz);
			foreach (RadioButton radio in new RadioButton[] { radioButtonMiesiaczka, radioButtonTransfer, radioButton1 })
				radio.CheckedChanged += new EventHandler(Przelicz);

			FunHelp.strona(this, Opis, FunHelp.rzad("Numer ciąży:", CiazaNumer), "Wiek ciążowy obliczony na podstawie:",
				tableDaty, FunHelp.rzad("Wiek ciążowy [tyg.+dni]:", WiekCiazowy), groupBoxOpcjeBadania);
			this.Name = "Page1";
		}

		/// <summary>
		/// The age at the exam date, from the chosen date.
		/// </summary>
		private void Przelicz(object sender, EventArgs e)
		{
			// Date drops the time of day, so each difference below counts whole days.
			DateTime badanie = Opis.DataBadania.Value.Date;
			int dni;
			// Transfer adds 14 days. A known delivery date counts back from 280, so a delivery 200
			// days after the exam gives 80 days and Weeks 11.43.
			if (radioButtonTransfer.Checked) dni = (badanie - DataTransferu.Value.Date).Days + 14;
			else if (radioButton1.Checked) dni = 280 - (dataZnanaPorodu.Value.Date - badanie).Days;
			else dni = (badanie - OstatniaMiesiaczka.Value.Date).Days;
			Weeks = dni / 7.0;
			WiekCiazowy.Text = FunHelp.TydzienDzien(dni);
		}

		private void CiazaNumer_ValueChanged(object sender, EventArgs e)
		{
			if (CiazaNumerChanged != null) CiazaNumerChanged(this);
		}

		private void checkBoxCiazaMnoga_CheckedChanged(object sender, EventArgs e)
		{
			if (PlodIloscChanged != null) PlodIloscChanged(this);
		}
	}
}
