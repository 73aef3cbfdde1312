/*
 * Holds the first-trimester exam on top of Page1's data. It keeps two lists of sub-modules, one
 * per fetus and one per chorion, plus the cervical length, the adnexa text and the conclusions.
 * GetData, SetData and FillRender each run the base class first, then handle this module's own
 * pages and values. The host calls GetData on every page before FillRender, so the report matches
 * the screen.
 */
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// The whole first-trimester exam: Page1's data, the fetuses, the chorions, the cervix,
	/// the adnexa and the conclusions.
	/// </summary>
	public class Ciaza15DataModule : CiazaDataModule
	{
		public static readonly string PLODY_KEY = "plody";
		public static readonly string KOSMOWKI_KEY = "kosmowki";
		public static readonly string DLUGOSC_SZYJKI_KEY = "szyjka";
		public static readonly string PRZYDATKI_KEY = "przydatki";
		public static readonly string WNIOSKI_KEY = "wnioski";

		public Ciaza15DataModule() : base()
		{
			name = "Ciaza15";
		}

		public override void Initialize()
		{
			base.Initialize();
			// The lists start empty. FillRender casts every item to AbstractDataModule.
			this[PLODY_KEY] = new DataList();
			this[KOSMOWKI_KEY] = new DataList();
			// Stored as the double 0.0, which EmptyVal counts as empty. An untouched length is
			// left out of the report, and SetNumeric shows it as an empty box.
			this[DLUGOSC_SZYJKI_KEY] = 0.0;
			this[PRZYDATKI_KEY] = "";
			this[WNIOSKI_KEY] = "";
		}

		/// <summary>
		/// Stores a page; the pages of the lists store into their current items through their selectors.
		/// </summary>
		public override void GetData(Control control)
		{
			base.GetData(control);
			// The list pages keep no values here: each selector stores its page into the item it
			// currently shows.
			if (control is Page2) ((Page2)control).PlodSelector.GetData();
			if (control is Page2b) ((Page2b)control).PlodSelector.GetData();
			if (control is Page5) ((Page5)control).Zarodek2Selector.GetData();
			if (control is Page3)
			{
				Page3 p = (Page3)control;
				p.PrzeplywyPlodu.PrzeplywySelector.GetData();
				p.KosmowkaSelector.GetData();
				this[DLUGOSC_SZYJKI_KEY] = p.DlugoscSzyjki.DoubleValue;
				this[PRZYDATKI_KEY] = p.Przydatki.Text;
			}
			if (control is PageSuma) this[WNIOSKI_KEY] = ((PageSuma)control).Wnioski.Text;
		}

		public override void SetData(Control control)
		{
			base.SetData(control);
			if (control is Page3)
			{
				Page3 p = (Page3)control;
				SetNumeric(DLUGOSC_SZYJKI_KEY, p.DlugoscSzyjki);
				p.Przydatki.Text = GetString(PRZYDATKI_KEY);
			}
			if (control is PageSuma) ((PageSuma)control).Wnioski.Text = GetString(WNIOSKI_KEY);
		}

		/// <summary>
		/// The exam data, each fetus (headed "Płód N" when there are more), each chorion, the
		/// cervical length, the adnexa and the conclusions.
		/// </summary>
		public override Render FillRender(Render render)
		{
			base.FillRender(render);
			DataList plody = (DataList)this[PLODY_KEY];
			for (int i = 0; i < plody.Count; i++)
			{
				render.NewLine();
				// With one fetus no heading is written. With two, "Płód 1" and "Płód 2" are
				// written in bold before each item's own lines.
				if (plody.Count > 1)
				{
					render.Font(Render.DefaultBoldFont);
					render.Write("Płód " + (i + 1));
					render.Font(Render.DefaultFont);
					render.NewLine();
				}
				((AbstractDataModule)plody[i]).FillRender(render);
				render.NewLine();
			}
			DataList kosmowki = (DataList)this[KOSMOWKI_KEY];
			render.NewLine();
			for (int i = 0; i < kosmowki.Count; i++)
			{
				// Two chorions get the prefixes "Kosmówka 1: " and "Kosmówka 2: ", while a single
				// one gets "Kosmówka: ".
				render.Write(kosmowki.Count > 1 ? "Kosmówka " + (i + 1) + ": " : "Kosmówka: ");
				((AbstractDataModule)kosmowki[i]).FillRender(render);
				render.NewLine();
			}
			if (!EmptyVal(DLUGOSC_SZYJKI_KEY))
			{
				// Invariant culture keeps a dot as the decimal separator, so 32.5 prints as "32.5
				// mm", with a non-breaking space before the unit.
				render.Write("Długość szyjki macicy: " + GetDouble(DLUGOSC_SZYJKI_KEY).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\u00A0mm");
				render.NewLine();
			}
			if (!EmptyVal(PRZYDATKI_KEY))
			{
				render.Write("Przydatki: " + GetString(PRZYDATKI_KEY));
				render.NewLine();
			}
			// The conclusions heading is written even when their text is empty.
			render.NewLine();
			render.Font(Render.DefaultBoldFont);
			render.Write("Wnioski");
			render.Font(Render.DefaultFont);
			render.NewLine();
			render.Write(GetString(WNIOSKI_KEY));
			return render;
		}
	}
}
