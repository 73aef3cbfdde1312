/*
 * Holds one chorion's location and notes as two strings. GetData and SetData copy them to and from
 * a Kosmowka control and ignore any other control.
 */
using System.Windows.Forms;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// One chorion: the values of the Kosmowka control.
	/// </summary>
	public class KosmowkaDataModule : AbstractDataModule
	{
		public static readonly string LOKALIZACJA_KEY = "kosm_lok";
		public static readonly string UWAGI_KEY = "kosm_uwagi";

		public KosmowkaDataModule() : base()
		{
			name = "Kosmowka15";
		}

		public override void Initialize()
		{
			base.Initialize();
			this[LOKALIZACJA_KEY] = "";
			this[UWAGI_KEY] = "";
		}

		public override void GetData(Control control)
		{
			if (control is Kosmowka)
			{
				Kosmowka p = (Kosmowka)control;
				this[LOKALIZACJA_KEY] = p.Lokalizacja.Text;
				this[UWAGI_KEY] = p.Uwagi.Text;
			}
		}

		public override void SetData(Control control)
		{
			if (control is Kosmowka)
			{
				Kosmowka p = (Kosmowka)control;
				p.Lokalizacja.Text = GetString(LOKALIZACJA_KEY);
				p.Uwagi.Text = GetString(UWAGI_KEY);
			}
		}

		/// <summary>
		/// The location is always written, the notes only when not empty, and a closing ". "
		/// follows. Location A with no notes gives "lokalizacja: A. ".
		/// </summary>
		public override Render FillRender(Render render)
		{
			render.Write("lokalizacja: " + GetString(LOKALIZACJA_KEY));
			if (!EmptyVal(UWAGI_KEY)) render.Write(", " + GetString(UWAGI_KEY));
			render.Write(". ");
			return render;
		}
	}
}
