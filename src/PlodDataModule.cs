/*
 * Keeps one group of examination fields in the key-value store of the AbstractDataModule base
 * class, moves them between that store and four kinds of form pages, and writes them into a
 * printed report. Initialize fills every key with a default, part of which comes from stored
 * check-panel choices loaded through FunHelp. GetData reads whichever page type it is given into
 * the store, and SetData writes the same keys back to that page. FillRender reads only the store,
 * plus one value from the parent module, and turns it into text, underlined wording and norm
 * drawings on a Render. The GA_*_CHECK, MASA_RODZAJ_KEY and ZARODEK2_DATA_KEY entries hold integer
 * bitmasks that pick which computed results or report sections are printed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Drawing;
using Lormebex.Printing;
using Lormebex;

namespace Lormebex.Ciaza.Ciaza15{
	/// <summary>
	/// Each entry is reached only through the inherited indexer and the GetInt, GetDouble,
	/// GetString and GetBool readers, by one of the string constants below. Initialize must
	/// therefore give every key a value of the type its readers expect: doubles for measurements,
	/// ints for radio choices and masks, strings for free text, bools for check boxes.
	/// </summary>
	public class PlodDataModule :AbstractDataModule
	{
		/// <summary>
		/// The string values are the store keys, not labels. Each one must differ from every other
		/// key in this class, because all four methods find an entry only by this string.
		/// </summary>
		public static readonly String ASP_KEY = "asp";
		public static readonly String ASP_WARTOSC_KEY = "asp_wart";
		public static readonly String RUCHY_KEY = "ruchy";
		public static readonly String CRL_KEY = "crl";
		public static readonly String BPD_KEY = "bpd";
		public static readonly String AC_KEY = "ac";
		public static readonly String FL_KEY = "fl";
		public static readonly String HC_KEY = "hc";

		/// <summary>
		/// These four keys, like GA_CRL_CHECK, hold bitmasks. Bit k set means entry k of the list
		/// computed for that measurement is printed. They are not readonly, unlike most keys here.
		/// </summary>
		public static String GA_AC_CHECK = "gaac_c";
		public static String GA_BPD_CHECK = "gabpd_c";
		public static String GA_FL_CHECK = "gafl_c";
		public static String GA_HC_CHECK = "gahc_c";

		/// <summary>
		/// The ratio keys hold the text typed on Page2 and are printed as they are. No arithmetic
		/// on them happens in this class.
		/// </summary>
		public static readonly String FL_BPD_KEY = "fl_bpd";
		public static readonly String FL_HC_KEY = "fl_hc";
		public static readonly String FL_AC_KEY = "fl_ac";
		public static readonly String HC_AC_KEY = "hc_ac";

		/// <summary>
		/// MASA_RODZAJ_KEY is a bitmask that selects the MASA_* text values. Bit 1 selects SHEPARD,
		/// 2 CAMPBELL, 4 HADLOCK1, 8 HADLOCK2, 16 HADLOCK3 and 32 MASA_HADLOCK4_KEY.
		/// </summary>
		public static readonly String SREDNI_WIEK_KEY = "sredni_wiek";
		public static readonly String MASA_RODZAJ_KEY = "masa_rodz";
		public static readonly String MASA_SHEPARD_KEY = "masa_shep";
		public static readonly String MASA_CAMPBELL_KEY = "masa_camp";
		public static readonly String MASA_HADLOCK1_KEY = "masa_had1";
		public static readonly String MASA_HADLOCK2_KEY = "masa_had2";
		public static readonly String MASA_HADLOCK3_KEY = "masa_had3";

		/// <summary>
		/// Each *_KEY here holds a radio choice. In FillRender value 1 takes the first wording and
		/// any other value takes the underlined second wording. PLEC_KEY uses 1, 2 and any other
		/// value, and PLECDRUK_KEY is a separate check value on the same group box.
		/// </summary>
		public static readonly string DETAL_KEY = "detal";
		public static readonly string DETAL_NIEPR_KEY = "detal_niep";
		public static readonly string GLOWA_KEY = "glowa";
		public static readonly string PLEC_KEY = "plec";
		public static readonly string PLECDRUK_KEY = "plecdruk";
		public static readonly string GLOWA_NIEPR_KEY = "glowa_niep";
		public static readonly string TULOW_KEY = "tulow";
		public static readonly string TULOW_NIEPR_KEY = "tulow_niep";
		public static readonly string KONCZYNY_KEY = "koncz";
		public static readonly string KONCZYNY_NIEPR_KEY = "koncz_niep";

		/// <summary>
		/// KOSC_OB_KEY gates the whole nasal-bone line in FillRender. KOSC_WID_KEY picks between
		/// value 1 and value 2, and KOSC_DLUG_KEY is printed only with value 1.
		/// </summary>
		public static readonly string KOSC_OB_KEY = "kosc_ob";
		public static readonly string KOSC_WID_KEY = "kosc";
		public static readonly string KOSC_DLUG_KEY = "kosc_dlug";

		/// <summary>
		/// The two *_CHECK keys gate their report lines. The length is printed only when
		/// PSPD_KS_CHECK is true, and the whole DV block only when PSPD_PPZ_CHECK is true.
		/// </summary>
		public static readonly string PSPD_DLUG_KS_KEY = "pspd_dlug_k_szcz";
		public static readonly string PSPD_DLUG_PM_KEY = "pspd_dlug_pm";
		public static readonly string PSPD_KS_CHECK = "check_dlug_k_szcz";
		public static readonly string PSPD_PPZ_CHECK = "check_dlug_ppz_szcz";
		public static readonly string PSPD_PRZEPLYW_KEY = "pspd_przeplyw";
		public static readonly string PSPD_FALAA_KEY = "pspd_falaa";
		public static readonly string PSPD_KOMENT_KEY = "pspd_koment";

		/// <summary>
		/// Bitmask read from Page5.Zarodek2Group that chooses which heart-section lines FillRender
		/// prints. Bits 1, 2, 4, 8, 16, 32 and 64 each map to one RADIO_/TEXT_ pair.
		/// </summary>
		public static readonly string ZARODEK2_DATA_KEY = "enabled_data2";

		/// <summary>
		/// Radio choices for the heart section. Value 1 prints the normal wording, and any other
		/// value prints underlined wording followed by the matching TEXT_ key when that text is not
		/// empty.
		/// </summary>
		public static readonly string RADIO_JAMA4_KEY = "rjama4";
		public static readonly string RADIO_NAPLYW_KEY = "rnaplyw";
		public static readonly string RADIO_LODPLYW_KEY = "rlodplyw";
		public static readonly string RADIO_PODPLYW_KEY = "rpodplyw";
		public static readonly string RADIO_ZASTAWKA3_KEY = "rzastawka3";
		public static readonly string RADIO_ZASTAWKAMITRALNA_KEY = "rzastmitr";
		public static readonly string RADIO_LUK_KEY = "rluk";

		/// <summary>
		/// Free-text notes for each RADIO_ key above, shown only when their radio is not 1.
		/// TEXT_KOMENTARZ_KEY is the exception: on its own it can open the heart section.
		/// </summary>
		public static readonly string TEXT_JAMA_KEY = "textjama";
		public static readonly string TEXT_NAPLYW_KEY = "textnaplyw";
		public static readonly string TEXT_PODPLYW_KEY = "textpodplyw";
		public static readonly string TEXT_LODPLYW_KEY = "textlodplyw";
		public static readonly string TEXT_ZASTAWKA3_KEY = "textzast3";
		public static readonly string TEXT_ZAST_MITR_KEY = "textzastmitr";
		public static readonly string TEXT_LUK_KEY = "textluk";
		public static readonly string TEXT_KOMENTARZ_KEY = "textkom";

		/// <summary>
		/// Keys filled from the Przeplywy page. The *_PI, *_RI and *_SD values are doubles, CPP and
		/// CPR are plain text, and ZYLA_KEY is a radio choice. None of them is printed by
		/// FillRender in this class.
		/// </summary>
		public static String PEPOWINA_PI_KEY = "pep_pi";
		public static String PEPOWINA_SD_KEY = "pep_sd";
		public static String PEPOWINA_RI_KEY = "pep_ri";
		public static String SRODKOWA_PI_KEY = "sr_pi";
		public static String SRODKOWA_SD_KEY = "sr_sd";
		public static String SRODKOWA_RI_KEY = "sr_ri";
		public static String CPP_KEY = "cpp";
		public static String CPR_KEY = "cpr";
		public static String ZYLA_KEY = "zyla_pepowinowa";
		public static String PRAWA_PI_KEY = "pr_pi";
		public static String PRAWA_RI_KEY = "pr_ri";
		public static String PRAWA_SD_KEY = "pr_sd";
		public static String LEWA_PI_KEY = "le_pi";
		public static String LEWA_RI_KEY = "le_ri";
		public static String LEWA_SD_KEY = "le_sd";
		public static String PRZEPLYWKOMENT_KEY = "koment_prze";
		/// <summary>
		/// Initialized as a bool, read from checkBoxZylapep, and restored to it.
		/// </summary>
		public static String ZYLA_PEPKOWA_CHECK = "zyla_pep_check";
		public static String REZERWA1 = "rez1b";
		public static String REZERWA2 = "rez1i";
		public static String MASA_HADLOCK4_KEY = "rez1s";

		/// <summary>
		/// Radio choices read from panelPrawaWciecie and panelLewaWciecie. Initialize defaults them
		/// to 2, unlike the other radio keys, which default to 1.
		/// </summary>
		public static readonly string FALA_PRAWA_KEY = "fala_pr";
		public static readonly string FALA_LEWA_KEY = "fala_le";
		public static String GA_CRL_CHECK = "gacrl_c";

		/// <summary>
		/// The date text and its check box on Page2. Both are printed only inside the CRL block of
		/// FillRender, and only when the check is set and the text is not empty.
		/// </summary>
		public static readonly string BADANIE2_TERMIN = "bad2_termin";
		public static readonly string BADANIE2_CHECK = "bad2_c";

		/// <summary>
		/// Pairs of radio choice and free text for the anatomy lines. In FillRender value 1 is
		/// normal, 3 gives the fixed not-shown wording, and any other value gives underlined
		/// wording plus this text when it is not empty.
		/// </summary>
		public static readonly string CZASZKA_RADIO_KEY="crk";
		public static readonly string CZASZKA_WARTOSC_KEY= "cwk";
		public static readonly string SIERP_RADIO_KEY="sr";
		public static readonly string SIERP_WARTOSC_KEY="sw";
		public static readonly string KOMORYBOCZNE_RADIO_KEY="kmr";
		public static readonly string KOMORYBOCZNE_WARTOSC_KEY="km";
		public static readonly string JAMABRZUCH_RADIO_KEY="jmr";
		public static readonly string JAMABRZUCH_WARTOSC_KEY="jm";
		public static readonly string ZOLADEK_RADIO_KEY="zr";
		public static readonly string ZOLADEK_WARTOSC_KEY="zol";
		public static readonly string PECHERZ_RADIO_KEY="pr";
		public static readonly string PECHERZ_WARTOSC_KEY="pech";
		public static readonly string KREGOSLUP_RADIO_KEY="kregr";
		public static readonly string KREGOSLUP_WARTOSC_KEY="kreg";
		public static readonly string KONCZYNADP_RADIO_KEY="konr_dp";
		public static readonly string KONCZYNADP_WARTOSC_KEY="kon_dp";
		public static readonly string KONCZYNADL_RADIO_KEY="konr_dl";
		public static readonly string KONCZYNADL_WARTOSC_KEY="kon_dl";
		public static readonly string KONCZYNAGL_RADIO_KEY="konr_gl";
		public static readonly string KONCZYNAGL_WARTOSC_KEY="kon_gl";
		public static readonly string KONCZYNAGP_RADIO_KEY="konr_gp";
		public static readonly string KONCZYNAGP_WARTOSC_KEY="kon_gp";

		/// <summary>
		/// WIDOK_PEPOWINY_CHECK_KEY is a bool that adds one fixed sentence. ASP_OS_KEY is an int
		/// and TEXT_ASP_LOK_KEY a string, and each is printed only when not empty.
		/// </summary>
		public static readonly string WIDOK_PEPOWINY_CHECK_KEY="uwidpepo";
		public static readonly string ASP_OS_KEY="aspos";
		public static readonly string TEXT_ASP_LOK_KEY="textasplok";

		/// <summary>
		/// A double shown inside the DV block of FillRender. Its norm drawing is built from the
		/// stored CRL value.
		/// </summary>
		public static readonly string PSPD_DVPIV_KEY = "pspd_dvpiv";

		/// <summary>
		/// Only sets the inherited name field. All entries are created later, in Initialize.
		/// </summary>
		public PlodDataModule(): base()
		{
			name = "Plod15";
		}

		/// <summary>
		/// Resets the module to a blank examination. Measurements become 0.0, texts become empty
		/// strings, and most radio choices become 1. Zero and empty later act as "not entered" in
		/// FillRender, which skips or hides a section for those values.
		/// </summary>
		public override void Initialize()
		{
			// Runs first so that the defaults below are written after, and on top of, whatever the
			// base class prepares.
			base.Initialize();
			this[ZYLA_PEPKOWA_CHECK] = false;
			this[REZERWA1] = false;
			this[REZERWA2] = 0;
			this[MASA_HADLOCK4_KEY]="";
			this[BADANIE2_CHECK]=false;
			this[BADANIE2_TERMIN] = "";
			// These masks are not reset to zero. They are loaded under the same "S15_*" names that
			// GetData saves them under, so a user's selection of printed results carries over into
			// a fresh examination.
			this[GA_AC_CHECK] = Printing.FunHelp.loadCheckPaneltoDB("S15_ac");
			this[GA_BPD_CHECK] = Printing.FunHelp.loadCheckPaneltoDB("S15_bpd");
			this[GA_FL_CHECK] = Printing.FunHelp.loadCheckPaneltoDB("S15_fl");
			this[GA_HC_CHECK] = Printing.FunHelp.loadCheckPaneltoDB("S15_hc");
			this[GA_CRL_CHECK] = Printing.FunHelp.loadCheckPaneltoDB("S15_crl");
			this[MASA_RODZAJ_KEY] = Printing.FunHelp.loadCheckPaneltoDB("S15_weight");

			// ASP_WARTOSC_KEY starts at 0 while ASP_KEY starts at 1. The rate and its norm drawing
			// then print only after a value has been entered and EmptyVal no longer treats it as
			// empty.
			this[ASP_KEY] = 1;
			this[ASP_WARTOSC_KEY] = 0;
			this[RUCHY_KEY] = 1;

			// 0.0 is the "not measured" value. FillRender tests each of CRL, BPD, HC, AC and FL
			// with != 0.0D before printing its block.
			this[CRL_KEY] = 0.0;
			this[BPD_KEY] = 0.0;
			this[FL_BPD_KEY] = "";
			this[FL_HC_KEY] = "";
			this[FL_AC_KEY] = "";
			this[HC_AC_KEY] = "";
			this[SREDNI_WIEK_KEY] = "";
			this[MASA_SHEPARD_KEY] = "";
			this[MASA_CAMPBELL_KEY] = "";
			this[MASA_HADLOCK1_KEY] = "";
			this[MASA_HADLOCK2_KEY] = "";
			this[MASA_HADLOCK3_KEY] = "";
			this[AC_KEY] = 0.0;
			this[HC_KEY] = 0.0;
			this[FL_KEY] = 0.0;

			// Radio defaults of 1 make a blank examination print the first, normal wording for
			// each of these items.
			this[DETAL_KEY] = 1;
			this[DETAL_NIEPR_KEY] = "";

			this[GLOWA_KEY] = 1;
			// PLEC_KEY starts at 3, which FillRender prints as the third wording. PLECDRUK_KEY
			// starts at 1, and because the sex line prints only when that value is 0, a blank
			// examination leaves it out.
			this[PLEC_KEY] = 3;
			this[PLECDRUK_KEY] = 1;
			this[GLOWA_NIEPR_KEY] = "";

			this[TULOW_KEY] = 1;
			this[TULOW_NIEPR_KEY] = "";

			this[KONCZYNY_KEY] = 1;
			this[KONCZYNY_NIEPR_KEY] = "";

			// With KOSC_OB_KEY false, the nasal-bone line stays out of the report whatever the
			// other two keys hold.
			this[KOSC_OB_KEY] = false;
			this[KOSC_DLUG_KEY] = 0.0;
			this[KOSC_WID_KEY] = 1;

			this[PSPD_DLUG_KS_KEY] = 0.0;
			this[PSPD_DLUG_PM_KEY] = 0.0;
			this[PSPD_FALAA_KEY] = 0.0;
			this[PSPD_KOMENT_KEY] = "";
			this[PSPD_PRZEPLYW_KEY] = 1;

			// A zero mask means no heart-section line is printed, and the heading appears only if
			// TEXT_KOMENTARZ_KEY gets text.
			this[ZARODEK2_DATA_KEY] = 0;

			this[RADIO_JAMA4_KEY] = 1; 
			this[RADIO_NAPLYW_KEY] = 1; 
			this[RADIO_LODPLYW_KEY] = 1; 
			this[RADIO_PODPLYW_KEY] = 1; 
			this[RADIO_ZASTAWKA3_KEY] = 1; 
			this[RADIO_ZASTAWKAMITRALNA_KEY] = 1; 
			this[RADIO_LUK_KEY] = 1; 

			this[TEXT_JAMA_KEY] = "";
			this[TEXT_NAPLYW_KEY] = "";
			this[TEXT_PODPLYW_KEY] = "";
			this[TEXT_LODPLYW_KEY] = "";
			this[TEXT_ZASTAWKA3_KEY] = "";
			this[TEXT_ZAST_MITR_KEY] = "";
			this[TEXT_LUK_KEY] = "";
			this[TEXT_KOMENTARZ_KEY] = "";

			this[PSPD_KS_CHECK] = false;
			this[PSPD_PPZ_CHECK] = false;

			this[PEPOWINA_PI_KEY] = 0.0;
			this[PEPOWINA_SD_KEY] = 0.0;
			this[PEPOWINA_RI_KEY] = 0.0;
			this[SRODKOWA_PI_KEY] = 0.0;
			this[SRODKOWA_SD_KEY] = 0.0;
			this[SRODKOWA_RI_KEY] = 0.0;
			this[CPP_KEY] = "";
			this[CPR_KEY] = "";
			this[ZYLA_KEY] = 1;
			this[PRAWA_PI_KEY] = 0.0;
			this[PRAWA_RI_KEY] = 0.0;
			this[PRAWA_SD_KEY] = 0.0;
			this[LEWA_PI_KEY] = 0.0;
			this[LEWA_RI_KEY] = 0.0;
			this[LEWA_SD_KEY] = 0.0;
			this[PRZEPLYWKOMENT_KEY] = "";

			// Both wave radios start at 2 rather than 1.
			this[FALA_PRAWA_KEY] = 2;
			this[FALA_LEWA_KEY] =2;

			this[PSPD_DVPIV_KEY] = 0.0;

			this[CZASZKA_RADIO_KEY] = 1;
			this[CZASZKA_WARTOSC_KEY] = "";
			this[SIERP_RADIO_KEY] = 1;
			this[SIERP_WARTOSC_KEY] = "";
			this[KOMORYBOCZNE_RADIO_KEY] = 1;
			this[KOMORYBOCZNE_WARTOSC_KEY] = "";
			this[JAMABRZUCH_RADIO_KEY] = 1;
			this[JAMABRZUCH_WARTOSC_KEY] = "";
			this[ZOLADEK_RADIO_KEY] = 1;
			this[ZOLADEK_WARTOSC_KEY] = "";
			this[PECHERZ_RADIO_KEY] = 1;
			this[PECHERZ_WARTOSC_KEY] = "";
			this[KREGOSLUP_RADIO_KEY] = 1;
			this[KREGOSLUP_WARTOSC_KEY] = "";
			this[KONCZYNADL_RADIO_KEY] = 1;
			this[KONCZYNADL_WARTOSC_KEY] = "";
			this[KONCZYNADP_RADIO_KEY] = 1;
			this[KONCZYNADP_WARTOSC_KEY] = "";
			this[KONCZYNAGL_RADIO_KEY] = 1;
			this[KONCZYNAGP_WARTOSC_KEY] = "";
			this[KONCZYNAGP_RADIO_KEY] = 1;
			this[KONCZYNAGL_WARTOSC_KEY] = "";

			this[ASP_OS_KEY] = 0;
			this[TEXT_ASP_LOK_KEY] = "";

			this[WIDOK_PEPOWINY_CHECK_KEY]=false;
		}

		/// <summary>
		/// Copies the controls of one page into the store. The page type picks the branch, and a
		/// control of any other type changes nothing. Each branch only assigns and never checks
		/// values, so what the page reports, including zero or empty text, overwrites the stored
		/// entry.
		/// </summary>
		public override void GetData(Control control)
		{
			// The two Page2 branches write separate keys, so the order in which they run does not
			// change the stored result.
			if(control is Page2){
				Page2 p = (Page2) control;
				this[BADANIE2_CHECK] = p.checkBoxCRL.Checked;
				this[BADANIE2_TERMIN] = p.TerminCRL.Text;
			}

			if(control is Przeplywy){
				Przeplywy p = control as Przeplywy;
				this[ZYLA_PEPKOWA_CHECK] = p.checkBoxZylapep.Checked;
				this[PEPOWINA_PI_KEY] = p.PepowinaPI.DoubleValue;
				this[PEPOWINA_RI_KEY] = p.PepowinaRI.DoubleValue;
				this[PEPOWINA_SD_KEY] = p.PepowinaSD.DoubleValue;
				this[SRODKOWA_PI_KEY] = p.SrodkowaPI.DoubleValue;
				this[SRODKOWA_RI_KEY] = p.SrodkowaRI.DoubleValue;
				this[SRODKOWA_SD_KEY] = p.SrodkowaSD.DoubleValue;
				this[CPP_KEY] = p.CPP.Text;
				this[CPR_KEY] = p.CPR.Text;
				// GetRadioData turns the checked radio in the panel into the int stored here.
				// SetData gives the same int back through SetRadioData.
				this[ZYLA_KEY] = GetRadioData(p.panelZylaPepk);
				this[PRAWA_PI_KEY] = p.PrawaPI.DoubleValue;
				this[PRAWA_RI_KEY] = p.PrawaRI.DoubleValue;
				this[PRAWA_SD_KEY] = p.PrawaSD.DoubleValue;
				this[LEWA_PI_KEY] = p.LewaPI.DoubleValue;
				this[LEWA_RI_KEY] = p.LewaRI.DoubleValue;
				this[LEWA_SD_KEY] = p.LewaSD.DoubleValue;
				this[FALA_PRAWA_KEY] = GetRadioData(p.panelPrawaWciecie);
				this[FALA_LEWA_KEY] = GetRadioData(p.panelLewaWciecie);
				this[PRZEPLYWKOMENT_KEY] = p.textBoxKomentarz.Text;
			}

			
			// Main Page2 branch. It reads the measurements and the typed texts, then the
			// check-panel masks, and then saves those masks for the next Initialize.
			if(control is Page2){
				Page2 p= (Page2)control;
				this[RUCHY_KEY] = GetRadioData(p.RuchyPloduGroup);
				this[CRL_KEY] = p.CRL.DoubleValue;
				this[FL_BPD_KEY] = p.FLBPD.Text;
				this[FL_HC_KEY] = p.FLHC.Text; 
				this[FL_AC_KEY] = p.FLAC.Text; 
				this[HC_AC_KEY] = p.HCAC.Text; 
				this[HC_KEY] = p.HC.DoubleValue;
				this[AC_KEY] = p.AC.DoubleValue;
				this[FL_KEY] = p.FL.DoubleValue;
				this[SREDNI_WIEK_KEY] = p.SredniWiekCiazy.Text; 

				this[MASA_SHEPARD_KEY] = p.ShepardBW.Text; 
				this[MASA_CAMPBELL_KEY] = p.CampbellBW.Text; 
				this[MASA_HADLOCK1_KEY] = p.Hadlock1BW.Text; 
				this[MASA_HADLOCK2_KEY] = p.Hadlock2BW.Text; 
				this[MASA_HADLOCK3_KEY] = p.Hadlock3BW.Text; 
				this[MASA_HADLOCK4_KEY] = p.Hadlock4BW.Text; 

				// GetCheckBoxPanelData returns the mask that FillRender tests bit by bit.
				// MASA_RODZAJ_KEY uses GetCheckBoxData instead, and its bits are fixed at 1 to 32.
				this[GA_FL_CHECK] = GetCheckBoxPanelData(p.FLPanel);
				this[GA_AC_CHECK] = GetCheckBoxPanelData(p.ACPanel);
				this[GA_HC_CHECK] = GetCheckBoxPanelData(p.HCPanel);
				this[GA_BPD_CHECK] = GetCheckBoxPanelData(p.BPDPanel);
				this[MASA_RODZAJ_KEY] = GetCheckBoxData(p.BWPanel);
				this[GA_CRL_CHECK]  = GetCheckBoxPanelData(p.CRLPanel);
				// The saves read the masks back from the store with GetInt, so they must stay
				// after the assignments above, or they would save the previous selection. The
				// names must match the ones loaded in Initialize.
				FunHelp.saveCheckPaneltoDB("S15_fl", GetInt(GA_FL_CHECK));
				FunHelp.saveCheckPaneltoDB("S15_ac", GetInt(GA_AC_CHECK));
				FunHelp.saveCheckPaneltoDB("S15_hc", GetInt(GA_HC_CHECK));
				FunHelp.saveCheckPaneltoDB("S15_bpd", GetInt(GA_BPD_CHECK));
				FunHelp.saveCheckPaneltoDB("S15_weight", GetInt(MASA_RODZAJ_KEY));
				FunHelp.saveCheckPaneltoDB("S15_crl", GetInt(GA_CRL_CHECK));
				// BPD is read last in this branch. Nothing above depends on it.
				this[BPD_KEY] = p.BPD.DoubleValue;
			}

			// Page2b holds the anatomy, heart-rate, nasal-bone and DV controls. ASP_WARTOSC_KEY
			// and ASP_OS_KEY are read as ints through IntValue, and the lengths as doubles through
			// DoubleValue.
			if(control is Page2b)
			{
				Page2b p = (Page2b)control;
				this[ASP_KEY] = GetRadioData(p.ASPGroup);
				this[ASP_WARTOSC_KEY] = p.ASP.IntValue;
				this[DETAL_KEY] = GetRadioData(p.DetalicznaOcenaGroup);
				this[DETAL_NIEPR_KEY] = p.NieprawidlowaDetaliczna.Text; 

				this[CZASZKA_RADIO_KEY] = GetRadioData(p.groupBoxCzaszka);
				this[CZASZKA_WARTOSC_KEY] = p.textBoxCzaszka.Text;
				this[SIERP_RADIO_KEY] = GetRadioData(p.groupBoxSierp);
				this[SIERP_WARTOSC_KEY] = p.textBoxSierp.Text;
				this[KOMORYBOCZNE_RADIO_KEY] = GetRadioData(p.groupBoxKomoryBoczne);
				this[KOMORYBOCZNE_WARTOSC_KEY] = p.textBoxKomoryBoczne.Text;
				this[JAMABRZUCH_RADIO_KEY] = GetRadioData(p.groupBoxJamaBrzuszna);
				this[JAMABRZUCH_WARTOSC_KEY] = p.textBoxJamaBrzuszna.Text;
				this[ZOLADEK_RADIO_KEY] = GetRadioData(p.groupBoxZoladek);
				this[ZOLADEK_WARTOSC_KEY] = p.textBoxZoladek.Text;
				this[PECHERZ_RADIO_KEY] = GetRadioData(p.groupBoxPecherz);
				this[PECHERZ_WARTOSC_KEY] = p.textBoxPecherz.Text;
				this[KREGOSLUP_RADIO_KEY] = GetRadioData(p.groupBoxKregoslup);
				this[KREGOSLUP_WARTOSC_KEY] = p.textBoxKregoslup.Text;
				this[KONCZYNADL_RADIO_KEY] = GetRadioData(p.panelLD);
				this[KONCZYNADL_WARTOSC_KEY] = p.textBoxKonczynaLD.Text;
				this[KONCZYNADP_RADIO_KEY] = GetRadioData(p.panelPD);
				this[KONCZYNADP_WARTOSC_KEY] = p.textBoxKonczynaPD.Text;
				this[KONCZYNAGL_RADIO_KEY] = GetRadioData(p.panelLG);
				this[KONCZYNAGL_WARTOSC_KEY] = p.textBoxKonczynaLG.Text;
				this[KONCZYNAGP_RADIO_KEY] = GetRadioData(p.panelPG);
				this[KONCZYNAGP_WARTOSC_KEY] = p.textBoxKonczynaPG.Text;


				// The same group box supplies both the radio choice and the check value.
				// FillRender prints the sex line only when that check value is 0.
				this[PLEC_KEY] = GetRadioData(p.groupBoxPlec);
				this[PLECDRUK_KEY] = GetCheckBoxData(p.groupBoxPlec);
				this[TEXT_ASP_LOK_KEY] = p.AspLokalizacja.Text;
				this[ASP_OS_KEY] = p.AspOs.IntValue;
				this[WIDOK_PEPOWINY_CHECK_KEY]=p.checkBoxWidokPepowiny.Checked;	
				this[KOSC_OB_KEY] = p.KoscNosowaCheck.Checked;
				this[KOSC_WID_KEY] = GetRadioData(p.KoscNosowaPanel);
				this[KOSC_DLUG_KEY] = p.KoscNosowaDlugosc.DoubleValue;
				this[PSPD_DLUG_KS_KEY] = p.PSPD_dlug_ks.DoubleValue;
				this[PSPD_KS_CHECK] = p.checkBoxDlKosSz.Checked;
				this[PSPD_PPZ_CHECK] = p.checkBoxPZyla.Checked;
				this[PSPD_DLUG_PM_KEY] = p.PSPD_dlug_pm.DoubleValue;
				this[PSPD_FALAA_KEY] = p.PSPD_falaA_ujemna.DoubleValue;
				this[PSPD_KOMENT_KEY] = p.PSPD_komentarz.Text;
				this[PSPD_PRZEPLYW_KEY] = GetRadioData(p.PSPD_przeplywPanelRadio);
				this[PSPD_DVPIV_KEY] = p.DVPIV.DoubleValue;
			}

			// Page5 supplies the heart-section mask and one radio and one text for each line.
			if(control is Page5){
				Page5 p = (Page5)control;
				// The mask is read as a check-box bitmask. Its bit values decide which of the
				// RADIO_ and TEXT_ pairs below FillRender prints.
				this[ZARODEK2_DATA_KEY] = GetCheckBoxData(p.Zarodek2Group);
				this[RADIO_JAMA4_KEY] = GetRadioData(p.radioGroup4jam);
				this[RADIO_NAPLYW_KEY] = GetRadioData(p.radioGroupNaplyw);
				this[RADIO_PODPLYW_KEY] = GetRadioData(p.radioGroupPOdplyw);
				this[RADIO_LODPLYW_KEY] = GetRadioData(p.radioGroupLOdplyw);
				this[RADIO_LUK_KEY] = GetRadioData(p.radioGroupLuk);
				this[RADIO_ZASTAWKAMITRALNA_KEY] = GetRadioData(p.radioGroupZastawMitr);
				this[RADIO_ZASTAWKA3_KEY] = GetRadioData(p.radioGroupZastawka3);

				this[TEXT_JAMA_KEY] = p.text4jamy.Text;
				this[TEXT_NAPLYW_KEY] = p.textNaplyw.Text;
				this[TEXT_PODPLYW_KEY] = p.textOdplywPrawy.Text;
				this[TEXT_LODPLYW_KEY] = p.textOdplywLewa.Text;
				this[TEXT_ZASTAWKA3_KEY] = p.textzastawka3.Text;
				this[TEXT_ZAST_MITR_KEY] = p.textZastawkaMitralna.Text;
				this[TEXT_LUK_KEY] = p.textBoxLuk.Text;
				this[TEXT_KOMENTARZ_KEY] = p.textKomentarz.Text;

			}
		}
		/// <summary>
		/// Fills the controls of one page from the store, mirroring GetData key for key. Controls
		/// of other types are left as they are.
		/// </summary>
		public override void SetData(Control control)
		{
			if(control is Przeplywy){
				Przeplywy p = control as Przeplywy;
				p.checkBoxZylapep.Checked = GetBool(ZYLA_PEPKOWA_CHECK);
				// Doubles are written with the invariant culture, so a stored 1.25 always shows as
				// "1.25" with a dot, whatever the system's regional settings.
				p.PepowinaPI.Text = GetDouble(PEPOWINA_PI_KEY).ToString(CultureInfo.InvariantCulture);
				p.PepowinaRI.Text = GetDouble(PEPOWINA_RI_KEY).ToString(CultureInfo.InvariantCulture);
				p.PepowinaSD.Text = GetDouble(PEPOWINA_SD_KEY).ToString(CultureInfo.InvariantCulture);
				p.SrodkowaPI.Text = GetDouble(SRODKOWA_PI_KEY).ToString(CultureInfo.InvariantCulture);
				p.SrodkowaRI.Text = GetDouble(SRODKOWA_RI_KEY).ToString(CultureInfo.InvariantCulture);
				p.SrodkowaSD.Text = GetDouble(SRODKOWA_SD_KEY).ToString(CultureInfo.InvariantCulture);
				p.CPP.Text = GetString(CPP_KEY);
				p.CPR.Text = GetString(CPR_KEY);
				SetRadioData(ZYLA_KEY, p.panelZylaPepk);
				p.PrawaPI.Text = GetDouble(PRAWA_PI_KEY).ToString(CultureInfo.InvariantCulture);
				p.PrawaRI.Text = GetDouble(PRAWA_RI_KEY).ToString(CultureInfo.InvariantCulture);
				p.PrawaSD.Text = GetDouble(PRAWA_SD_KEY).ToString(CultureInfo.InvariantCulture);
				p.LewaPI.Text = GetDouble(LEWA_PI_KEY).ToString(CultureInfo.InvariantCulture);
				p.LewaRI.Text = GetDouble(LEWA_RI_KEY).ToString(CultureInfo.InvariantCulture);
				p.LewaSD.Text = GetDouble(LEWA_SD_KEY).ToString(CultureInfo.InvariantCulture);
				SetRadioData(FALA_PRAWA_KEY, p.panelPrawaWciecie);
				SetRadioData(FALA_LEWA_KEY, p.panelLewaWciecie);
				p.textBoxKomentarz.Text = GetString(PRZEPLYWKOMENT_KEY);
			}


			// This branch covers the measurements and masks. The BADANIE2 controls of Page2 are
			// filled by the separate branch at the end.
			if(control is Page2){
				Page2 p= (Page2)control;
				SetRadioData(RUCHY_KEY, p.RuchyPloduGroup);
				p.CRL.Text = GetDouble(CRL_KEY).ToString(CultureInfo.InvariantCulture);
				// Sets each panel's check boxes from the stored bitmask, so the selection that was
				// saved in GetData and loaded in Initialize shows on screen again.
				SetCheckBoxDataPanel(GA_HC_CHECK, p.HCPanel);
				SetCheckBoxDataPanel(GA_FL_CHECK, p.FLPanel);
				SetCheckBoxDataPanel(GA_AC_CHECK, p.ACPanel);
				SetCheckBoxDataPanel(GA_BPD_CHECK, p.BPDPanel);
				SetCheckBoxDataPanel(GA_CRL_CHECK, p.CRLPanel);
				p.BPD.Text = GetDouble(BPD_KEY).ToString(CultureInfo.InvariantCulture);
				p.HC.Text = GetDouble(HC_KEY).ToString(CultureInfo.InvariantCulture);
				p.AC.Text = GetDouble(AC_KEY).ToString(CultureInfo.InvariantCulture);
				p.FL.Text = GetDouble(FL_KEY).ToString(CultureInfo.InvariantCulture);
				p.FLBPD.Text = GetString(FL_BPD_KEY);
				p.FLHC.Text = GetString(FL_HC_KEY);
				p.FLAC.Text = GetString(FL_AC_KEY);
				p.HCAC.Text = GetString(HC_AC_KEY);
				p.SredniWiekCiazy.Text = GetString(SREDNI_WIEK_KEY);
				// The mass mask uses SetCheckBoxData, matching the GetCheckBoxData call that
				// filled it.
				SetCheckBoxData(MASA_RODZAJ_KEY, p.BWPanel);
				p.ShepardBW.Text = GetString(MASA_SHEPARD_KEY);
				p.CampbellBW.Text = GetString(MASA_CAMPBELL_KEY);
				p.Hadlock1BW.Text = GetString(MASA_HADLOCK1_KEY);
				p.Hadlock2BW.Text = GetString(MASA_HADLOCK2_KEY);
				p.Hadlock3BW.Text = GetString(MASA_HADLOCK3_KEY);
				p.Hadlock4BW.Text = GetString(MASA_HADLOCK4_KEY);
				
			}

			if(control is Page2b){
				Page2b p = (Page2b) control;
				SetRadioData(ASP_KEY, p.ASPGroup);
				// The rate is an int, so it goes back into the text box through
				// GetInt().ToString() and has no decimal part.
				p.ASP.Text = GetInt(ASP_WARTOSC_KEY).ToString(); 

				SetRadioData(DETAL_KEY, p.DetalicznaOcenaGroup);
				p.NieprawidlowaDetaliczna.Text = GetString(DETAL_NIEPR_KEY);

				SetRadioData(CZASZKA_RADIO_KEY, p.groupBoxCzaszka);
				p.textBoxCzaszka.Text = GetString(CZASZKA_WARTOSC_KEY);
				SetRadioData(SIERP_RADIO_KEY, p.groupBoxSierp);
				p.textBoxSierp.Text = GetString(SIERP_WARTOSC_KEY);
				SetRadioData(KOMORYBOCZNE_RADIO_KEY, p.groupBoxKomoryBoczne);
				p.textBoxKomoryBoczne.Text = GetString(KOMORYBOCZNE_WARTOSC_KEY);
				SetRadioData(JAMABRZUCH_RADIO_KEY, p.groupBoxJamaBrzuszna);
				p.textBoxJamaBrzuszna.Text = GetString(JAMABRZUCH_WARTOSC_KEY);
				SetRadioData(ZOLADEK_RADIO_KEY, p.groupBoxZoladek);
				p.textBoxZoladek.Text= GetString(ZOLADEK_WARTOSC_KEY);
				SetRadioData(PECHERZ_RADIO_KEY, p.groupBoxPecherz);
				p.textBoxPecherz.Text= GetString(PECHERZ_WARTOSC_KEY);
				SetRadioData(KREGOSLUP_RADIO_KEY, p.groupBoxKregoslup);
				p.textBoxKregoslup.Text= GetString(KREGOSLUP_WARTOSC_KEY);
				SetRadioData(KONCZYNADL_RADIO_KEY, p.panelLD);
				p.textBoxKonczynaLD.Text= GetString(KONCZYNADL_WARTOSC_KEY);
				SetRadioData(KONCZYNADP_RADIO_KEY, p.panelPD);
				p.textBoxKonczynaPD.Text= GetString(KONCZYNADP_WARTOSC_KEY);
				SetRadioData(KONCZYNAGL_RADIO_KEY, p.panelLG);
				p.textBoxKonczynaLG.Text= GetString(KONCZYNAGL_WARTOSC_KEY);
				SetRadioData(KONCZYNAGP_RADIO_KEY, p.panelPG);
				p.textBoxKonczynaPG.Text= GetString(KONCZYNAGP_WARTOSC_KEY);

				// The same group box receives both the radio choice and the print check, matching
				// the pair of reads in GetData.
				SetRadioData(PLEC_KEY, p.groupBoxPlec);
				SetCheckBoxData(PLECDRUK_KEY, p.groupBoxPlec);
				p.AspLokalizacja.Text = GetString(TEXT_ASP_LOK_KEY);
				p.AspOs.Text = GetInt(ASP_OS_KEY).ToString();
				p.checkBoxWidokPepowiny.Checked=GetBool(WIDOK_PEPOWINY_CHECK_KEY);

				p.KoscNosowaCheck.Checked = GetBool(KOSC_OB_KEY);
				SetRadioData(KOSC_WID_KEY, p.KoscNosowaPanel);
				// These values go through SetNumeric rather than a Text assignment with invariant
				// formatting as on the other pages.
				SetNumeric(KOSC_DLUG_KEY, p.KoscNosowaDlugosc);
				SetNumeric(PSPD_DLUG_KS_KEY, p.PSPD_dlug_ks);
				SetNumeric(PSPD_FALAA_KEY, p.PSPD_falaA_ujemna);
				p.PSPD_komentarz.Text = GetString(PSPD_KOMENT_KEY);
				SetRadioData(PSPD_PRZEPLYW_KEY, p.PSPD_przeplywPanelRadio);
				p.checkBoxDlKosSz.Checked = GetBool(PSPD_KS_CHECK);
				p.checkBoxPZyla.Checked = GetBool(PSPD_PPZ_CHECK);
				SetNumeric(PSPD_DLUG_PM_KEY, p.PSPD_dlug_pm);
				SetNumeric(PSPD_DVPIV_KEY, p.DVPIV);

			}

			if(control is Page5){
				Page5 p = (Page5) control;
				SetCheckBoxData(ZARODEK2_DATA_KEY,p.Zarodek2Group);
				SetRadioData(RADIO_JAMA4_KEY, p.radioGroup4jam);
				SetRadioData(RADIO_NAPLYW_KEY, p.radioGroupNaplyw);
				SetRadioData(RADIO_PODPLYW_KEY, p.radioGroupPOdplyw);
				SetRadioData(RADIO_LODPLYW_KEY, p.radioGroupLOdplyw);
				SetRadioData(RADIO_LUK_KEY, p.radioGroupLuk);
				SetRadioData(RADIO_ZASTAWKAMITRALNA_KEY, p.radioGroupZastawMitr);
				SetRadioData(RADIO_ZASTAWKA3_KEY, p.radioGroupZastawka3);

				p.text4jamy.Text = GetString(TEXT_JAMA_KEY);
				p.textNaplyw.Text = GetString(TEXT_NAPLYW_KEY);
				p.textOdplywPrawy.Text = GetString(TEXT_PODPLYW_KEY);
				p.textOdplywLewa.Text = GetString(TEXT_LODPLYW_KEY);
				p.textzastawka3.Text = GetString(TEXT_ZASTAWKA3_KEY);
				p.textZastawkaMitralna.Text = GetString(TEXT_ZAST_MITR_KEY);
				p.textBoxLuk.Text = GetString(TEXT_LUK_KEY);
				p.textKomentarz.Text = GetString(TEXT_KOMENTARZ_KEY);
			}

			// Second Page2 branch. It restores the date check and its text, which the first Page2
			// branch does not touch.
			if(control is Page2){
				Page2 p = (Page2)control;
				p.checkBoxCRL.Checked = GetBool(BADANIE2_CHECK);
				p.TerminCRL.Text = GetString(BADANIE2_TERMIN);
			}
		}

		/// <summary>
		/// Fill print-draw jobs.
		/// </summary>
		/// <param name="render"></param>
		public override Render FillRender(Render render)
		{
			render.Write("Ruchy płodu: ");
			// RUCHY_KEY value 1 prints the plain wording. Any other value prints the second
			// wording underlined, and the font is then set back so the following text is not
			// underlined.
			int val = GetInt(RUCHY_KEY);
			if(val == 1) render.Write("widoczne");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("niewidoczne");
				render.Font(Render.DefaultFont);
			}
			render.NewLine();
			// Bold is switched on only for the heading and reset straight away. Every later
			// heading uses the same pattern.
			render.Font(Render.DefaultBoldFont);
			render.Write("Biometria płodu");
			render.Font(Render.DefaultFont);
			render.NewLine();
			// result is reused by every biometry block below and cleared before each one, so text
			// from one block never leaks into the next.
			String result = "";
			// The whole CRL block is skipped while CRL is 0.0, the value Initialize stores. So is
			// the BADANIE2 line inside it.
			if(GetDouble(CRL_KEY) != 0.0D){
				render.Write("Wiek ciążowy na podstawie CRL = ");
				render.Write(GetDouble(CRL_KEY).ToString(CultureInfo.InvariantCulture) + "\u00A0mm");
				NormDraw norm = new NormDraw();
				// The parent module's stored age text is turned into a Point. X*7+Y makes one day
				// count, e.g. X=12 and Y=3 give 87, which is passed with the CRL mask to get the
				// norm that the drawing is placed against.
				Point wiek_ciazowy = FunHelp.getWeekDayFromTextPlus(Parent.GetString(CiazaDataModule.WIEK_CIAZOWY_KEY));
				GA_Mean_5_95 norma = FunHelp.ObliczCRL_NEW2014_for_Norm(wiek_ciazowy.X * 7 + wiek_ciazowy.Y, GetInt(GA_CRL_CHECK));
				FunHelp.updateNorm(norm, GetDouble(CRL_KEY), norma);
				render.Custom(norm.Draw);
				result = "";
				// The CRL mask decides which computed results are listed. A mask of 0 prints only
				// the measurement and its norm drawing.
				val = GetInt(GA_CRL_CHECK);
				if(val > 0) {
					ArrayList v=FunHelp.ObliczCRL_NEW2014(GetDouble(CRL_KEY));
					// Walks the computed list from the last index to the first, so results with
					// higher indexes are printed first.
					for (int k = v.Count-1; k >= 0; k--) {
						// (val | 2^k) == val is true only when bit k is set. For val=5 and a list
						// of 3, k=2 and k=0 pass and k=1 does not, so two results are joined as
						// "r2, r0".
						if ((val | Convert.ToInt32(Math.Pow(2, k))) == val) {
							string[] resultTable = FunHelp.splitBiometry(v[k].ToString());
							result += FunHelp.appendWeeks(resultTable[3]) + ", ";
						}
					}
					// Removes the trailing ", " that the loop adds after every item. The check for
					// an empty string matters when no set bit matches a list index, since
					// Substring would otherwise get a negative length.
					if (!result.Equals("")) result = result.Substring(0, result.Length - 2);
					render.Write(result);
				}
				render.NewLine();

				if(GetBool(BADANIE2_CHECK) && !EmptyVal(BADANIE2_TERMIN)) {
					render.NewLine();
					render.Write("Statystyczny termin porodu wg biometrii: " + GetString(BADANIE2_TERMIN));
					render.NewLine();
				} 
			}
			// The BPD block runs on its own test, so it prints even when CRL is 0.0.
			if(GetDouble(BPD_KEY) != 0.0D) {
				render.Write("Wiek ciążowy na podstawie BPD = ");
				render.Write(GetDouble(BPD_KEY).ToString(CultureInfo.InvariantCulture) + "\u00A0mm");
				NormDraw normBPD = new NormDraw();

				// The BPD norm is computed from the stored CRL value, and updateBPDNorm then
				// places the BPD value against it on the drawing.
				GA_Mean_5_95 normaBPD = FunHelp.ObliczBPD_NEW2014_for_Norm(GetDouble(CRL_KEY));
				FunHelp.updateBPDNorm(GetDouble(BPD_KEY), normaBPD, normBPD);
				render.Custom(normBPD.Draw);
				result = "";
				val = GetInt(GA_BPD_CHECK);
				if(val > 0) {
					ArrayList v=FunHelp.ObliczBPD_NEW2014(GetDouble(BPD_KEY));
					for (int k = v.Count-1; k >= 0; k--) {
						if ((val | Convert.ToInt32(Math.Pow(2, k))) == val) {
							string[] resultTable = FunHelp.splitBiometry(v[k].ToString());
							result += FunHelp.appendWeeks(resultTable[3]) + ", ";
						}
					}
					if (!result.Equals("")) result = result.Substring(0, result.Length - 2);
					render.Write(result);
				}
				render.NewLine();
			}
			// The HC, AC and FL blocks have no norm drawing. They write the measurement, then the
			// selected results, and add ", " only when the mask is above 0.
			if(GetDouble(HC_KEY) != 0.0D){
				render.Write(" HC = " + GetDouble(HC_KEY).ToString(CultureInfo.InvariantCulture));
				render.Write("\u00A0mm"); 
				result="";
				val = GetInt(GA_HC_CHECK);
				if(val>0){
					ArrayList v=FunHelp.ObliczHC_NEW2014(GetDouble(HC_KEY));
					for (int k = v.Count-1; k >= 0; k--) {
						if ((val | Convert.ToInt32(Math.Pow(2, k))) == val) {
							string[] resultTable = FunHelp.splitBiometry(v[k].ToString());
							result += FunHelp.appendWeeks(resultTable[3]) + ", ";
						}
					}
					if (!result.Equals("")) result = result.Substring(0, result.Length - 2);
					render.Write(result);
					render.Write(", ");
				}
				render.NewLine();
			}
			if(GetDouble(AC_KEY) != 0.0D){
				render.Write(" AC = " + GetDouble(AC_KEY).ToString(CultureInfo.InvariantCulture));
				render.Write("\u00A0mm");
				result="";
				val = GetInt(GA_AC_CHECK);
				if(val>0){
					ArrayList v=FunHelp.ObliczAC_NEW2014(GetDouble(AC_KEY));
					for (int k = v.Count-1; k >= 0; k--) {
						if ((val | Convert.ToInt32(Math.Pow(2, k))) == val) {
							string[] resultTable = FunHelp.splitBiometry(v[k].ToString());
							result += FunHelp.appendWeeks(resultTable[3]) + ", ";
						}
					}
					if (!result.Equals("")) result = result.Substring(0, result.Length - 2);
					render.Write(result);
					render.Write(", ");
				}
				render.NewLine();
			}
		
			if(GetDouble(FL_KEY) != 0.0D){
				render.Write(" FL = " + GetDouble(FL_KEY).ToString(CultureInfo.InvariantCulture));
				render.Write("\u00A0mm");
				result="";
				val = GetInt(GA_FL_CHECK);
				if(val>0){
					ArrayList v=FunHelp.ObliczFL_NEW2014(GetDouble(FL_KEY));
					for (int k = v.Count-1; k >= 0; k--) {
						if ((val | Convert.ToInt32(Math.Pow(2, k))) == val) {
							string[] resultTable = FunHelp.splitBiometry(v[k].ToString());
							result += FunHelp.appendWeeks(resultTable[3]) + ", ";
						}
					}
					if (!result.Equals("")) result = result.Substring(0, result.Length - 2);
					render.Write(result);
					render.Write(", ");
				}
				render.NewLine();

				// The FL ratio lines sit inside the FL block, so they appear only when FL is
				// non-zero, even if the ratio texts hold values.
				render.Write("FL/BPD = " + GetString(FL_BPD_KEY) + "\u00A0%, ");
				render.Write("FL/HC = " + GetString(FL_HC_KEY) + "\u00A0%, ");
				render.Write("FL/AC = " + GetString(FL_AC_KEY) + "\u00A0%, ");
			}

			// HC/AC is printed only when both HC and AC are non-zero, matching the two blocks
			// above.
			if(GetDouble(HC_KEY) != 0.0D && GetDouble(AC_KEY) != 0.0D){
				render.Write("HC/AC = " + GetString(HC_AC_KEY) + "\u00A0%, ");
			}

			if(!EmptyVal(SREDNI_WIEK_KEY)){
				render.Write("Średni wiek płodu obliczony z biometrii płodu: ");
				render.Write(FunHelp.appendWeeks(GetString(SREDNI_WIEK_KEY)) +", ");
			}

			// val now holds the mass mask. printMasa is worked out first, so the label is written
			// only when at least one selected method also has a value.
			val = GetInt(MASA_RODZAJ_KEY);
			bool printMasa = false;
			// For example, val=6 selects CAMPBELL and HADLOCK1. If only CAMPBELL holds text,
			// printMasa becomes true and the list below contains just that one entry.
			if(val != 0) {
				if((val | 1) == val && !EmptyVal(MASA_SHEPARD_KEY)) {	
					printMasa = true;
				}
				if((val | 2) == val && !EmptyVal(MASA_CAMPBELL_KEY))
					printMasa = true;
				if((val | 4) == val && !EmptyVal(MASA_HADLOCK1_KEY))
					printMasa = true;
				if((val | 8) == val && !EmptyVal(MASA_HADLOCK2_KEY))
					printMasa = true;
				if((val | 16) == val && !EmptyVal(MASA_HADLOCK3_KEY))
					printMasa = true;
				if((val | 32) == val && !EmptyVal(MASA_HADLOCK4_KEY))
					printMasa = true;
			}
			if(printMasa) {
				render.Write("Przypuszczalna masa płodu: ");
				String masy = "";
				if((val | 1) == val && !EmptyVal(MASA_SHEPARD_KEY)) {	
					masy += "(Shepard) " + GetString(MASA_SHEPARD_KEY) +"\u00A0g";
				}
				if((val | 2) == val && !EmptyVal(MASA_CAMPBELL_KEY)){
					// A separator goes in only when something is already in masy. Entries
					// therefore join with ", " whichever of them are missing.
					if(!Empty(masy)) masy += ", ";
					masy +="(Campbell) " + GetString(MASA_CAMPBELL_KEY)+"\u00A0g";
				} 
				if((val | 4) == val && !EmptyVal(MASA_HADLOCK1_KEY)){
					if(!Empty(masy)) masy += ", ";
					masy += "(Hadlock 1) " +GetString(MASA_HADLOCK1_KEY)+"\u00A0g";
				}
				if((val | 8) == val && !EmptyVal(MASA_HADLOCK2_KEY)){
					if(!Empty(masy)) masy += ", ";
					masy += "(Hadlock 2) " +GetString(MASA_HADLOCK2_KEY)+"\u00A0g"; 
				}		
				if((val | 16) == val && !EmptyVal(MASA_HADLOCK3_KEY)){
					if(!Empty(masy)) masy += ", ";
					masy += "(Hadlock 3) "+GetString(MASA_HADLOCK3_KEY)+"\u00A0g"; 
				}	
				if((val | 32) == val && !EmptyVal(MASA_HADLOCK4_KEY)){
					if(!Empty(masy)) masy += ", ";
					masy += "(Hadlock 4) "+GetString(MASA_HADLOCK4_KEY)+"\u00A0g"; 
				}	
				render.Write(masy);
				render.Write(", ");
			}

			// zarodekdata is the heart-section mask and is tested bit by bit below.
			int zarodekdata = GetInt(ZARODEK2_DATA_KEY);
			// The heading is printed when any bit is set or the comment has text. With neither,
			// the section adds no heading and no lines.
			if(zarodekdata>0 || !EmptyVal(TEXT_KOMENTARZ_KEY)) {
				render.NewLine();
				render.Font(Render.DefaultBoldFont);
				render.Write("Wstępna ocena serca");
				render.Font(Render.DefaultFont);
				render.NewLine();
				render.Write("    ");
			}

			// SetMargin runs whether or not the heading was written, and is paired with
			// ResetMargin after the comment. The calls must stay paired around the heart lines.
			render.SetMargin();
			// zarodekdata == (zarodekdata | 1) is true only when bit 1 is set. The same test with
			// 2, 4, 32, 64, 8 and 16 follows, which is also the order the lines are printed in.
			if(zarodekdata == (zarodekdata | 1)) {
				render.Write("obraz 4 jam: ");
				val = GetInt(RADIO_JAMA4_KEY);
				if(val==1) render.Write("prawidłowy");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("nieprawidłowy");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_JAMA_KEY))
						render.Write(" - " + GetString(TEXT_JAMA_KEY));
				}
				render.Write(". ");
			}

			if(zarodekdata == (zarodekdata | 2)) {
				render.Write("obraz napływu do komór: ");
				val = GetInt(RADIO_NAPLYW_KEY);
				if(val==1) render.Write("prawidłowy");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("nieprawidłowy");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_NAPLYW_KEY))
						render.Write(" - " + GetString(TEXT_NAPLYW_KEY));
				}
				render.Write(". ");
			}

			if(zarodekdata == (zarodekdata | 4))  {
				render.Write("obraz odpływu z lewej komory: ");
				val = GetInt(RADIO_LODPLYW_KEY);
				if(val==1) render.Write("prawidłowy");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("nieprawidłowy");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_LODPLYW_KEY))
						render.Write(" - " + GetString(TEXT_LODPLYW_KEY));
				}
				render.Write(". ");
			}
		
			// Bit 32 is tested before bits 64, 8 and 16, so this line prints fourth even though
			// its bit is not the fourth smallest.
			if(zarodekdata == (zarodekdata | 32))  {
				render.Write("obraz odpływu z prawej komory: ");
				val = GetInt(RADIO_PODPLYW_KEY);
				if(val==1) render.Write("prawidłowy");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("nieprawidłowy");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_PODPLYW_KEY))
						render.Write(" - " + GetString(TEXT_PODPLYW_KEY));
				}
				render.Write(". ");
			}
		
			if(zarodekdata == (zarodekdata | 64))  {
				render.Write("Zastawka trójdzielna: ");
				val = GetInt(RADIO_ZASTAWKA3_KEY);
				if(val==1) render.Write("bez cech niedomykalności");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("niedomykalność");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_ZASTAWKA3_KEY))
						render.Write(" - " + GetString(TEXT_ZASTAWKA3_KEY));
				}
				render.Write(". ");
			}

			if(zarodekdata == (zarodekdata | 8))  {
				render.Write("Zastawka mitralna: ");
				val = GetInt(RADIO_ZASTAWKAMITRALNA_KEY);
				if(val==1) render.Write("bez cech niedomykalności");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("niedomykalność");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_ZAST_MITR_KEY))
						render.Write(" - " + GetString(TEXT_ZAST_MITR_KEY));
				}
				render.Write(". ");
			}

			if(zarodekdata == (zarodekdata | 16))  {
				render.Write("obraz łuku aorty: ");
				val = GetInt(RADIO_LUK_KEY);
				if(val==1) render.Write("prawidłowy");
				else {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("nieprawidłowy");
					render.Font(Render.DefaultFont);
					if(!EmptyVal(TEXT_LUK_KEY))
						render.Write(" - " + GetString(TEXT_LUK_KEY));
				}
				render.Write(". ");
			}
			// The comment is printed whether or not any bit is set, inside the same margin.
			if(!EmptyVal(TEXT_KOMENTARZ_KEY))
				render.Write(GetString(TEXT_KOMENTARZ_KEY));

			// Ends the margin started before the heart lines, so the anatomy heading that follows
			// is laid out without it.
			render.ResetMargin();
			render.NewLine();

			render.Font(Render.DefaultBoldFont);
			render.Write("Anatomia płodu");
			render.Font(Render.DefaultFont);

			render.NewLine();
			render.Write("Detaliczna ocena anatomii płodu: ");
			// DETAL_KEY value 1 prints the plain wording. Any other value prints the underlined
			// wording followed by DETAL_NIEPR_KEY, even when that text is empty.
			val = GetInt(DETAL_KEY);
			if(val == 1) render.Write("nie stwierdzono nieprawidłowości");
			else { 
				render.Font(Render.DefaultUnderlineFont);
				render.Write("stwierdzono nieprawidłowości");
				render.Font(Render.DefaultFont);
				render.Write(" - " + GetString(DETAL_NIEPR_KEY));
			}
			render.Write(". ");

			// The sex line prints only when the check value is 0. PLEC_KEY then picks 1, 2 or, for
			// any other value such as the default 3, the third wording.
			if(GetInt(PLECDRUK_KEY)==0){
				render.Write("Płeć: ");
				val = GetInt(PLEC_KEY);
				if(val == 1) render.Write("męska");
				else if(val == 2) render.Write("żeńska");
				else render.Write("niemożliwa do oceny ze względu na brak wizualizacji");
				render.Write(". ");
			}


			// Each anatomy item has the same three-way choice: 1, 3, or anything else underlined
			// with its text added when that text is not empty.
			render.Write("Kształt czaszki: ");
			val = GetInt(CZASZKA_RADIO_KEY);
			if(val == 1) render.Write("prawidłowy,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowy");
				if(!EmptyVal(CZASZKA_WARTOSC_KEY))
					render.Write(" - "+GetString(CZASZKA_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}
			// Resets the font that the underlined branch above may have left on. Without it the
			// next label would print underlined too.
			render.Font(Render.DefaultFont);
			render.Write("Sierp mózgu: ");
			val = GetInt(SIERP_RADIO_KEY);
			if(val == 1) render.Write("prawidłowy,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowy");
				if(!EmptyVal(SIERP_WARTOSC_KEY))
					render.Write(" - "+GetString(SIERP_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}
			render.Font(Render.DefaultFont);
			render.Write("Sploty naczyniówkowe komór bocznych: ");
			val = GetInt(KOMORYBOCZNE_RADIO_KEY);
			if(val == 1) render.Write("prawidłowe,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowe");
				if(!EmptyVal(KOMORYBOCZNE_WARTOSC_KEY))
					render.Write(" - "+GetString(KOMORYBOCZNE_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}

			render.Font(Render.DefaultFont);
			render.Write("Ściany boczne jamy brzusznej: ");
			val = GetInt(JAMABRZUCH_RADIO_KEY);
			if(val == 1) render.Write("prawidłowe,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowe");
				if(!EmptyVal(JAMABRZUCH_WARTOSC_KEY))
					render.Write(" - "+GetString(JAMABRZUCH_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}
			render.Font(Render.DefaultFont);
			// Adds one fixed sentence when the check is set. Nothing else in this class depends on
			// it.
			if(GetBool(WIDOK_PEPOWINY_CHECK_KEY)) {
				render.Write("uwidocznienie przyczepu pępowiny. ");
			}

			render.Write("Żołądek: ");
			val = GetInt(ZOLADEK_RADIO_KEY);
			if(val == 1) render.Write("prawidłowy,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowy");
				if(!EmptyVal(ZOLADEK_WARTOSC_KEY))
					render.Write(" - "+GetString(ZOLADEK_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}

			render.Font(Render.DefaultFont);
			// Heart position and axis are each printed only when their own value is not empty, so
			// they may appear separately.
			if(!EmptyVal(TEXT_ASP_LOK_KEY))
				render.Write("Lokalizacja serca: " + GetString(TEXT_ASP_LOK_KEY) + ", ");
			if(!EmptyVal(ASP_OS_KEY))
				render.Write("Oś serca: " + GetInt(ASP_OS_KEY).ToString() + "°, "); 

			// ASP_KEY value 1 means present, 3 means the not-shown wording, and any other value is
			// underlined.
			render.Write("Akcja serca (FHR): ");
			val = GetInt(ASP_KEY);
			if(val == 1) {
				render.Write("obecna");
				if(!EmptyVal(ASP_WARTOSC_KEY)) {	
					render.Write(" - " + GetInt(ASP_WARTOSC_KEY) + " uderzeń/min");
					NormDraw normFHR = new NormDraw();
					// The heart-rate norm is built from the stored CRL and the entered rate. It is
					// drawn only when the rate is not empty.
					FunHelp.updateFHRNorm(GetDouble(CRL_KEY), GetInt(ASP_WARTOSC_KEY), normFHR);
					render.Custom(normFHR.Draw);
					render.Write(",");
				} else
					render.Write(",");
			} else if(val == 3)
				render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieobecna,");
			}

			// Clears any underline left by the third branch of the heart-rate choice.
			render.Font(Render.DefaultFont);
			render.Write("Pęcherz moczowy: ");
			val = GetInt(PECHERZ_RADIO_KEY);
			if(val == 1) render.Write("prawidłowy,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowy");
				if(!EmptyVal(PECHERZ_WARTOSC_KEY))
					render.Write(" - "+GetString(PECHERZ_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}
			render.Font(Render.DefaultFont);
			// A length of 0.0001 or less counts as not entered, so the default 0.0 skips this
			// line.
			double dlugoscPecherza = GetDouble(PSPD_DLUG_PM_KEY); 
			if(dlugoscPecherza>0.0001) { 
				
				// Lengths above 7 are underlined, e.g. 8.5 prints underlined and 5 prints plain.
				// The font is set back straight after the text.
				if(dlugoscPecherza>7) render.Font(Render.DefaultUnderlineFont);
				render.Write("Długość pęcherza moczowego: " + dlugoscPecherza.ToString(CultureInfo.InvariantCulture)+"\u00A0mm");
				if(dlugoscPecherza>7) render.Font(Render.DefaultFont);
				render.Write(", ");
			} 
			// Resets the font again so the spine label is never underlined.
			render.Font(Render.DefaultFont);

			render.Write("Kręgosłup: ");
			val = GetInt(KREGOSLUP_RADIO_KEY);
			if(val == 1) render.Write("prawidłowy,");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowy");
				if(!EmptyVal(KREGOSLUP_WARTOSC_KEY))
					render.Write(" - "+GetString(KREGOSLUP_WARTOSC_KEY)+",");
				else
					render.Write(",");
			}

			render.Font(Render.DefaultFont);
			
			// Each limb line follows the same three-way radio pattern as the items above, and each
			// is followed by a font reset.
			render.Write("Lewa kończyna górna: ");
			val = GetInt(KONCZYNAGL_RADIO_KEY);
			if(val == 1) render.Write("prawidłowa.");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowa");
				if(!EmptyVal(KONCZYNAGL_WARTOSC_KEY))
					render.Write(" - "+GetString(KONCZYNAGL_WARTOSC_KEY)+". ");
				else
					render.Write(".");
			}
			render.Font(Render.DefaultFont);
			
			render.Write("Prawa kończyna górna: ");
			val = GetInt(KONCZYNAGP_RADIO_KEY);
			if(val == 1) render.Write("prawidłowa.");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowa");
				if(!EmptyVal(KONCZYNAGP_WARTOSC_KEY))
					render.Write(" - "+GetString(KONCZYNAGP_WARTOSC_KEY)+". ");
				else
					render.Write(".");
			}
			render.Font(Render.DefaultFont);
			
			render.Write("Lewa kończyna dolna: ");
			val = GetInt(KONCZYNADL_RADIO_KEY);
			if(val == 1) render.Write("prawidłowa.");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowa");
				if(!EmptyVal(KONCZYNADL_WARTOSC_KEY))
					render.Write(" - "+GetString(KONCZYNADL_WARTOSC_KEY)+". ");
				else
					render.Write(".");
			}
			render.Font(Render.DefaultFont);
			render.Write("Prawa kończyna dolna: ");
			val = GetInt(KONCZYNADP_RADIO_KEY);
			if(val == 1) render.Write("prawidłowa.");
			else if(val == 3) render.Write("nie uwidoczniono,");
			else {
				render.Font(Render.DefaultUnderlineFont);
				render.Write("nieprawidłowa");
				if(!EmptyVal(KONCZYNADP_WARTOSC_KEY))
					render.Write(" - "+GetString(KONCZYNADP_WARTOSC_KEY)+". ");
				else
					render.Write(".");
			}

			// Ends the anatomy paragraph with a plain font before the optional nasal-bone,
			// maxillary-bone and DV lines.
			render.Font(Render.DefaultFont);
			render.NewLine();

			
			// The check gates the whole line. If KOSC_WID_KEY is neither 1 nor 2, only the label
			// and the closing ". " are printed.
			if(GetBool(KOSC_OB_KEY)) {
				render.NewLine();
				render.Write("Kość nosowa: ");
				int kosc_wid = GetInt(KOSC_WID_KEY);
				if(kosc_wid == 1) {
					render.Write("widoczna");
					// The length is formatted with "0.##", so at most two decimals are shown, e.g.
					// 2.456 prints as "2.46" and 3.0 as "3".
					if(!EmptyVal(KOSC_DLUG_KEY))
						render.Write(", długość: " + GetDouble(KOSC_DLUG_KEY).ToString("0.##", CultureInfo.InvariantCulture) + "\u00A0mm");
				}
				if(kosc_wid == 2) {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("niewidoczna");
					render.Font(Render.DefaultFont);
				}
				render.Write(". ");
			}


			// Prints whenever the check is set, even when the length is still the default 0.0.
			if(GetBool(PSPD_KS_CHECK)) {
				render.Write("Długość kości szczękowej: " + GetDouble(PSPD_DLUG_KS_KEY).ToString(CultureInfo.InvariantCulture) + "\u00A0mm");
				render.Write(". ");
			}
			

			// The whole DV block is gated by PSPD_PPZ_CHECK. Its radio value, wave speed, DVPIV
			// and comment then each decide their own line.
			if(GetBool(PSPD_PPZ_CHECK)) {
				render.NewLine(); 

				render.Font(Render.DefaultBoldFont);
				render.Write("Przepływ w przewodzie żylnym (DV)");
				render.Font(Render.DefaultFont);

				// Values 1, 2 and 3 each print one wording, and only 3 is underlined. Any other
				// value prints no wording line.
				int przeplyw = GetInt(PSPD_PRZEPLYW_KEY);
				if(przeplyw == 1) {
					render.Write("Prawidłowa fala tętna żylnego");
					render.Write(". ");
				}
				if(przeplyw == 3) {
					render.Font(Render.DefaultUnderlineFont);
					render.Write("Zerowa fala A");
					render.Font(Render.DefaultFont);
					render.Write(". ");
				}
				if(przeplyw == 2) {
					render.Write("Ujemna fala A");
					render.Write(". ");
				}
				if(!EmptyVal(PSPD_FALAA_KEY)) {
					render.Write("Prędkość fali A:"+GetDouble(PSPD_FALAA_KEY).ToString(CultureInfo.InvariantCulture)+"\u00A0cm/s");
					render.Write(". ");
				}
				if(!EmptyVal(PSPD_DVPIV_KEY)) {
					render.Write("Indeks pulsacji - DV PIV: ");
					render.Write(GetDouble(PSPD_DVPIV_KEY).ToString(CultureInfo.InvariantCulture));
					render.Write(". ");
					NormDraw normDVPIV = new NormDraw();

					// The DVPIV norm is placed using the stored CRL value, as the heart-rate and
					// BPD norms are.
					FunHelp.updateDVPIVNorm(GetDouble(CRL_KEY), GetDouble(PSPD_DVPIV_KEY), normDVPIV);
					render.Custom(normDVPIV.Draw);
				}
				if(!EmptyVal(PSPD_KOMENT_KEY)) {
					render.Write(GetString(PSPD_KOMENT_KEY));
					render.Write(". ");
				}
			}
			// Returns the same Render that was passed in, now holding all the written text, font
			// changes and custom drawings.
			return render;
		}
	}
}
