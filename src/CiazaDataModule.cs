/*
 * Keeps Page1's exam data: the exam date, three candidate dates, a code for which date is the
 * basis, the pregnancy number and the gestational age text. Four tables keyed by pregnancy number
 * also remember the dates and code last saved for each number. GetData and SetData act only on a
 * Page1.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Lormebex.Ciaza.Ciaza15;
using Lormebex.Printing;

namespace Lormebex.Ciaza
{
	/// <summary>
	/// The exam data of a pregnancy (Page1), with the dates saved for each pregnancy number.
	/// </summary>
	public class CiazaDataModule : AbstractDataModule
	{
		public static readonly string DATA_BADANIA_KEY = "data_badania";
		public static readonly string OSTATNIA_MIESIACZKA_KEY = "om";
		public static readonly string DATA_TRANSFERU_KEY = "transfer";
		public static readonly string DATA_PORODU_KEY = "termin_porodu";
		public static readonly string TYP_DATY_KEY = "typ_daty";
		public static readonly string CIAZA_NUMER_KEY = "ciaza_nr";
		public static readonly string WIEK_CIAZOWY_KEY = "wiek_ciazowy";
		public static readonly string NR_MIESIACZKI_KEY = "nr_om";
		public static readonly string NR_TRANSFERU_KEY = "nr_transfer";
		public static readonly string NR_PORODU_KEY = "nr_termin";
		public static readonly string NR_TYP_DATY_KEY = "nr_typ_daty";

		public override void Initialize()
		{
			base.Initialize();
			// SetData casts these keys straight to DateTime, so Initialize must run before a Page1
			// is filled.
			this[DATA_BADANIA_KEY] = DateTime.Today;
			this[OSTATNIA_MIESIACZKA_KEY] = DateTime.Today;
			this[DATA_TRANSFERU_KEY] = DateTime.Today;
			this[DATA_PORODU_KEY] = DateTime.Today;
			this[TYP_DATY_KEY] = 0;
			this[CIAZA_NUMER_KEY] = 1;
			this[WIEK_CIAZOWY_KEY] = "";
			// Each table maps a pregnancy number (a boxed int) to the value saved for it: a
			// DateTime, or the date type code for NR_TYP_DATY_KEY.
			this[NR_MIESIACZKI_KEY] = new Hashtable();
			this[NR_TRANSFERU_KEY] = new Hashtable();
			this[NR_PORODU_KEY] = new Hashtable();
			this[NR_TYP_DATY_KEY] = new Hashtable();
		}

		public override void GetData(Control control)
		{
			if (control is Page1)
			{
				Page1 p = (Page1)control;
				int nr = Convert.ToInt32(p.CiazaNumer.Value);
				// The date type code is 3 for radioButton1, 1 for the transfer date and 0
				// otherwise.
				int typ = p.radioButton1.Checked ? 3 : p.radioButtonTransfer.Checked ? 1 : 0;
				this[DATA_BADANIA_KEY] = p.Opis.DataBadania.Value;
				this[OSTATNIA_MIESIACZKA_KEY] = p.OstatniaMiesiaczka.Value;
				this[DATA_TRANSFERU_KEY] = p.DataTransferu.Value;
				this[DATA_PORODU_KEY] = p.dataZnanaPorodu.Value;
				this[TYP_DATY_KEY] = typ;
				// This number also keys the table entries written next. For example, number 2 with
				// the transfer button checked stores 1 under key 2 in the date-type table,
				// replacing any earlier entry.
				this[CIAZA_NUMER_KEY] = nr;
				this[WIEK_CIAZOWY_KEY] = p.WiekCiazowy.Text;
				((Hashtable)this[NR_MIESIACZKI_KEY])[nr] = p.OstatniaMiesiaczka.Value;
				((Hashtable)this[NR_TRANSFERU_KEY])[nr] = p.DataTransferu.Value;
				((Hashtable)this[NR_PORODU_KEY])[nr] = p.dataZnanaPorodu.Value;
				((Hashtable)this[NR_TYP_DATY_KEY])[nr] = typ;
			}
		}

		public override void SetData(Control control)
		{
			if (control is Page1)
			{
				Page1 p = (Page1)control;
				p.CiazaNumer.Value = GetInt(CIAZA_NUMER_KEY);
				p.Opis.DataBadania.Value = (DateTime)this[DATA_BADANIA_KEY];
				p.OstatniaMiesiaczka.Value = (DateTime)this[OSTATNIA_MIESIACZKA_KEY];
				p.DataTransferu.Value = (DateTime)this[DATA_TRANSFERU_KEY];
				p.dataZnanaPorodu.Value = (DateTime)this[DATA_PORODU_KEY];
				// Code 3 checks radioButton1 and code 1 the transfer button. Any other code checks
				// the last-period button.
				int typ = GetInt(TYP_DATY_KEY);
				(typ == 3 ? p.radioButton1 : typ == 1 ? p.radioButtonTransfer : p.radioButtonMiesiaczka).Checked = true;
				// The page receives this module's own table instances rather than copies, so any
				// entry the page adds lands in these tables.
				p.nrCiazy2DataMiesiaczki = (Hashtable)this[NR_MIESIACZKI_KEY];
				p.nrCiazy2DataTransferu = (Hashtable)this[NR_TRANSFERU_KEY];
				p.nrCiazy2DataPorodu = (Hashtable)this[NR_PORODU_KEY];
				p.nrCiazy2WybranyTypDaty = (Hashtable)this[NR_TYP_DATY_KEY];
			}
		}

		/// <summary>
		/// The exam date and the gestational age.
		/// </summary>
		public override Render FillRender(Render render)
		{
			render.Write("Data badania: " + ((DateTime)this[DATA_BADANIA_KEY]).ToString("dd.MM.yyyy"));
			render.NewLine();
			// appendWeeks adds a non-breaking space and "tyg." unless the text is empty. "12+3"
			// prints as "12+3 tyg.", and an empty age leaves only the label.
			render.Write("Wiek ciążowy: " + FunHelp.appendWeeks(GetString(WIEK_CIAZOWY_KEY)));
			render.NewLine();
			return render;
		}
	}
}
