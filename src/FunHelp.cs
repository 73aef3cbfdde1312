using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lormebex.Printing
{
	/// <summary>
	/// Biometry calculations, norms and the helpers that pages and modules share.
	/// A biometry entry is the text "name;measurement;days;w+d" (shared/biometry.md).
	/// </summary>
	public static class FunHelp
	{
		private const int CRL = 0, BPD = 1, HC = 2, AC = 3, FL = 4;

		private static readonly string[][] NAZWY = {
			new string[] { "Robinson 1975", "Hadlock 1992", "INTERGROWTH-21st 2014", "Sahota 2009", "Westerway 2000" },
			new string[] { "Hadlock 1984", "INTERGROWTH-21st 2014", "Selbing 1985", "Altman 1997", "OGS 2016" },
			new string[] { "Hadlock 1984", "INTERGROWTH-21st 2014", "INTERGROWTH-21st 2016", "Altman 1997" },
			new string[] { "Hadlock 1984", "INTERGROWTH-21st 2014", "Salomon 2006", "OGS 2016" },
			new string[] { "Hadlock 1984", "INTERGROWTH-21st 2014", "Honarvar 2000", "Yeh 1982", "Honarvar 1999" } };

		/// <summary>
		/// The age in days that formula k of a measurement (mm) gives.
		/// </summary>
		private static double Dni(int pomiar, int k, double v)
		{
			double cm = v / 10;
			switch (pomiar * 10 + k)
			{
				case 0: return 8.052 * Math.Sqrt(1.037 * v) + 23.73;
				case 1: return 7 * Math.Exp(1.684969 + 0.315646 * cm - 0.049306 * cm * cm + 0.004057 * Math.Pow(cm, 3) - 0.000120456 * Math.Pow(cm, 4));
				case 2: return 40.9041 + 3.21585 * Math.Sqrt(v) + 0.348956 * v;
				case 3: return 26.643 + 7.822 * Math.Sqrt(v);
				case 4: return 7 * (5.2876 + 0.1584 * v - 0.0007 * v * v);
				case 10: return 7 * (9.54 + 1.482 * cm + 0.1676 * cm * cm);
				case 11: return 7 * Rozwiaz(delegate(double ga) { return 5.60878 + 0.158369 * ga * ga - 0.00256379 * Math.Pow(ga, 3); }, v, 10, 44);
				case 12: return 44.7 + 1.069 * v + 0.01382 * v * v + 14;
				case 13: return 2 * v + 44.2;
				case 14: return 7 * 4 * cm;
				case 20: return 7 * (8.96 + 0.540 * cm + 0.0003 * Math.Pow(cm, 3));
				case 21: return 7 * Rozwiaz(delegate(double ga) { return -28.2849 + 1.69267 * ga * ga - 0.397485 * ga * ga * Math.Log(ga); }, v, 10, 44);
				case 22: return Math.Exp(0.05970 * Math.Pow(Math.Log(v), 2) + 6.409e-9 * Math.Pow(v, 3) + 3.3258);
				case 23: return 7 * Math.Exp(1.854 + 0.010451 * v - 0.000029919 * v * v + 4.3156e-8 * Math.Pow(v, 3));
				case 30: return 7 * (8.14 + 0.753 * cm + 0.0036 * cm * cm);
				case 31: return 7 * Rozwiaz(delegate(double ga) { return -81.3243 + 11.6772 * ga - 0.000561865 * Math.Pow(ga, 3); }, v, 10, 44);
				case 32: return 7 * Rozwiaz(delegate(double ga) { return 42.7794 - 2.7882 * ga + 0.5715 * ga * ga - 0.008 * Math.Pow(ga, 3); }, v, 10, 44);
				case 33: return 7 * (cm + 5);
				case 40: return 7 * (10.35 + 2.460 * cm + 0.170 * cm * cm);
				case 41: return 7 * Rozwiaz(delegate(double ga) { return -39.9616 + 4.32298 * ga - 0.0380156 * ga * ga; }, v, 10, 44);
				case 42: return 7 * (0.262 * cm * cm + 2 * cm + 11.5);
				case 43: return 7 * (cm + 0.6809) / 0.2127;
				default: return 7 * (5.2 * cm + 2);
			}
		}

		/// <summary>
		/// The x between lo and hi at which the rising f reaches y (bisection); the nearer end outside.
		/// </summary>
		private static double Rozwiaz(Func<double, double> f, double y, double lo, double hi)
		{
			if (f(lo) >= y) return lo;
			if (f(hi) <= y) return hi;
			for (int i = 0; i < 60; i++)
			{
				double mid = (lo + hi) / 2;
				if (f(mid) < y) lo = mid; else hi = mid;
			}
			return (lo + hi) / 2;
		}

		private static ArrayList Oblicz(int pomiar, double v)
		{
			ArrayList lista = new ArrayList();
			for (int k = 0; k < NAZWY[pomiar].Length; k++)
			{
				string dni = "", wiek = "";
				if (v > 0)
				{
					int d = (int)Math.Round(Dni(pomiar, k, v));
					dni = d.ToString();
					wiek = TydzienDzien(d);
				}
				lista.Add(NAZWY[pomiar][k] + ";" + v.ToString(CultureInfo.InvariantCulture) + ";" + dni + ";" + wiek);
			}
			return lista;
		}

		public static ArrayList ObliczCRL_NEW2014(double crl) { return Oblicz(CRL, crl); }
		public static ArrayList ObliczBPD_NEW2014(double bpd) { return Oblicz(BPD, bpd); }
		public static ArrayList ObliczHC_NEW2014(double hc) { return Oblicz(HC, hc); }
		public static ArrayList ObliczAC_NEW2014(double ac) { return Oblicz(AC, ac); }
		public static ArrayList ObliczFL_NEW2014(double fl) { return Oblicz(FL, fl); }

		/// <summary>
		/// "w+d" for an age in days: 87 gives "12+3".
		/// </summary>
		public static string TydzienDzien(int dni)
		{
			return dni / 7 + "+" + dni % 7;
		}

		public static string[] splitBiometry(string entry)
		{
			return entry.Split(';');
		}

		public static string appendWeeks(string wiek)
		{
			return wiek == "" ? "" : wiek + "\u00A0tyg.";
		}

		/// <summary>
		/// "12+3" gives Point(12, 3); text that is not "w+d" gives Point(0, 0).
		/// </summary>
		public static Point getWeekDayFromTextPlus(string wiek)
		{
			string[] czesci = (wiek ?? "").Split('+');
			int w, d;
			if (czesci.Length != 2 || !int.TryParse(czesci[0], out w) || !int.TryParse(czesci[1], out d))
				return new Point(0, 0);
			return new Point(w, d);
		}

		/// <summary>
		/// X: the days of the panel's checked boxes that hold an age, summed; Y: how many they are.
		/// </summary>
		public static Point sumaWeek(Control panel)
		{
			Point suma = new Point(0, 0);
			foreach (CheckBox box in findControls(panel, typeof(CheckBox)))
			{
				string dni = box.Tag is string ? splitBiometry((string)box.Tag)[2] : "";
				if (box.Checked && dni != "")
					suma.Offset(int.Parse(dni), 1);
			}
			return suma;
		}

		/// <summary>
		/// The container's controls of a type, at any depth, in Controls order.
		/// </summary>
		public static ArrayList findControls(Control container, Type type)
		{
			ArrayList found = new ArrayList();
			foreach (Control c in container.Controls)
			{
				if (type.IsInstanceOfType(c)) found.Add(c);
				found.AddRange(findControls(c, type));
			}
			return found;
		}

		/// <summary>
		/// Bit k set for each checked k-th check box of the container.
		/// </summary>
		public static int findSelectedCheckBoxes(Control container)
		{
			ArrayList boxes = findControls(container, typeof(CheckBox));
			int maska = 0;
			for (int k = 0; k < boxes.Count; k++)
				if (((CheckBox)boxes[k]).Checked) maska |= 1 << k;
			return maska;
		}

		/// <summary>
		/// The CRL (mm) that the lowest CRL formula of the mask (formula 0 for none) dates to the
		/// age in days; the band is INTERGROWTH-21st's SD at that age.
		/// </summary>
		public static GA_Mean_5_95 ObliczCRL_NEW2014_for_Norm(double dni, int maska)
		{
			int k = 0;
			while (maska != 0 && (maska & (1 << k)) == 0) k++;
			double mean = Rozwiaz(delegate(double crl) { return Dni(CRL, k, crl); }, dni, 1, 120);
			return Norma(mean, -2.21626 + 0.0984894 * dni);
		}

		/// <summary>
		/// The BPD (mm) for a CRL (Dane 2006), with INTERGROWTH-21st's BPD SD at the age that CRL gives.
		/// </summary>
		public static GA_Mean_5_95 ObliczBPD_NEW2014_for_Norm(double crl)
		{
			double ga = Dni(CRL, 2, crl) / 7, ga3 = Math.Pow(ga, 3), ln = Math.Log(ga);
			double sd = Math.Exp(0.101242 + 0.00150557 * ga3 - 0.000771535 * ga3 * ln + 0.0000999638 * ga3 * ln * ln);
			return Norma(3.2956 + 0.2897 * crl, sd);
		}

		private static GA_Mean_5_95 Norma(double mean, double sd)
		{
			return new GA_Mean_5_95(mean, mean - 1.645 * sd, mean + 1.645 * sd);
		}

		/// <summary>
		/// Shows the value against the norm; an empty value hides the indicator.
		/// </summary>
		public static void updateNorm(NormDraw normDraw, double value, GA_Mean_5_95 norma)
		{
			normDraw.Norma = norma;
			normDraw.Wartosc = value;
			normDraw.Visible = value > 0;
			normDraw.Invalidate();
		}

		public static void updateBPDNorm(double bpd, GA_Mean_5_95 norma, NormDraw normDraw)
		{
			updateNorm(normDraw, bpd, norma);
		}

		/// <summary>
		/// The heart rate against the band of its CRL (below 55 mm the first, from 75 mm the last).
		/// </summary>
		public static void updateFHRNorm(double crl, double fhr, NormDraw normDraw)
		{
			double[] mean = { 162.2, 159.2, 157.1, 154.9 }, sd = { 6.8, 6.4, 6.4, 7.3 };
			int band = crl < 55 ? 0 : crl < 65 ? 1 : crl < 75 ? 2 : 3;
			updateNorm(normDraw, fhr, Norma(mean[band], sd[band]));
		}

		/// <summary>
		/// DV PIV against centiles linear in CRL between 45 and 84 mm, held at the ends.
		/// </summary>
		public static void updateDVPIVNorm(double crl, double dvpiv, NormDraw normDraw)
		{
			double t = Math.Max(0, Math.Min(1, (crl - 45) / 39));
			double p5 = 1.0007 + t * (0.9734 - 1.0007), p95 = 1.3415 + t * (1.2115 - 1.3415);
			updateNorm(normDraw, dvpiv, new GA_Mean_5_95((p5 + p95) / 2, p5, p95));
		}

		/// <summary>
		/// Estimated weight in whole grams by method k of Page2's BWPanel (measurements in mm);
		/// "" when an input of the method is missing.
		/// </summary>
		public static string masaPlodu(int k, double bpd, double hc, double ac, double fl)
		{
			double[] potrzebne = { bpd, 1, 1, bpd, hc, bpd * hc };
			if (ac <= 0 || potrzebne[k] <= 0 || (k >= 2 && fl <= 0)) return "";
			double b = bpd / 10, h = hc / 10, a = ac / 10, f = fl / 10;
			double[] log10 = {
				-1.7492 + 0.166 * b + 0.046 * a - 0.002646 * a * b + 3,
				(-4.564 + 0.282 * a - 0.00331 * a * a) / Math.Log(10) + 3,
				1.304 + 0.05281 * a + 0.1938 * f - 0.004 * a * f,
				1.335 - 0.0034 * a * f + 0.0316 * b + 0.0457 * a + 0.1623 * f,
				1.326 - 0.00326 * a * f + 0.0107 * h + 0.0438 * a + 0.158 * f,
				1.3596 - 0.00386 * a * f + 0.0064 * h + 0.00061 * b * a + 0.0424 * a + 0.174 * f };
			return Math.Round(Math.Pow(10, log10[k])).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// a/b in percent with one decimal; "" when either is missing.
		/// </summary>
		public static string procent(double a, double b)
		{
			return a > 0 && b > 0 ? (100 * a / b).ToString("0.0", CultureInfo.InvariantCulture) : "";
		}

		/// <summary>
		/// Fills a panel that sizes itself: a label for each string, the controls as they are.
		/// </summary>
		public static FlowLayoutPanel uloz(FlowLayoutPanel panel, params object[] elementy)
		{
			panel.AutoSize = true;
			panel.WrapContents = false;
			foreach (object el in elementy)
				panel.Controls.Add(el as Control ?? new Label { Text = (string)el, AutoSize = true, Margin = new Padding(3, 6, 3, 0) });
			return panel;
		}

		public static FlowLayoutPanel rzad(params object[] elementy)
		{
			return uloz(new FlowLayoutPanel(), elementy);
		}

		/// <summary>
		/// A framed radio group: its title and one radio button per option, the first checked.
		/// </summary>
		public static RadioButton[] radia(FlowLayoutPanel panel, string tytul, params string[] opcje)
		{
			RadioButton[] radia = new RadioButton[opcje.Length];
			uloz(panel, tytul);
			for (int i = 0; i < opcje.Length; i++)
				panel.Controls.Add(radia[i] = new RadioButton { Text = opcje[i], AutoSize = true, Checked = i == 0 });
			panel.BorderStyle = BorderStyle.FixedSingle;
			return radia;
		}

		/// <summary>
		/// The elements one under another.
		/// </summary>
		public static FlowLayoutPanel kolumna(params object[] elementy)
		{
			FlowLayoutPanel panel = rzad(elementy);
			panel.FlowDirection = FlowDirection.TopDown;
			return panel;
		}

		/// <summary>
		/// Lays a page out: its sections one under another, scrolled when they do not fit.
		/// </summary>
		public static void strona(Control page, params object[] sekcje)
		{
			FlowLayoutPanel panel = kolumna(sekcje);
			panel.AutoSize = false;
			panel.Dock = DockStyle.Fill;
			panel.AutoScroll = true;
			page.Controls.Add(panel);
		}

		/// <summary>
		/// The int last saved under the name (0 when none).
		/// </summary>
		public static int loadCheckPaneltoDB(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Lormebex"))
				return key == null ? 0 : Convert.ToInt32(key.GetValue(name, 0));
		}

		public static void saveCheckPaneltoDB(string name, int value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Lormebex"))
				key.SetValue(name, value);
		}
	}
}
