using System;
using System.Windows.Forms;
using Lormebex.Ciaza.Ciaza15;
using Lormebex.Printing;

namespace Example
{
	/// <summary>
	/// The host's part: the module's pages as tabs, its data joined to them, and "Drukuj" that
	/// shows the report in the print preview.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Ciaza15Control control = new Ciaza15Control();
			Ciaza15DataModule data = new Ciaza15DataModule();
			data.Initialize();
			control.ConnectData(data);
			Control[] pages = control.GetPages();
			string[] names = control.GetNames();

			Form form = new Form { Text = "Badanie USG ciąży 11-14 tyg.", Width = 1000, Height = 750 };
			TabControl tabs = new TabControl { Dock = DockStyle.Fill };
			for (int i = 0; i < pages.Length; i++)
			{
				data.SetData(pages[i]);
				pages[i].Dock = DockStyle.Fill;
				TabPage tab = new TabPage(names[i]);
				tab.Controls.Add(pages[i]);
				tabs.TabPages.Add(tab);
			}
			Button drukuj = new Button { Text = "Drukuj", Dock = DockStyle.Bottom };
			drukuj.Click += delegate
			{
				foreach (Control page in pages)
					data.GetData(page);
				new PrintPreviewDialog { Document = data.FillRender(new Render()), Width = 900, Height = 700 }.ShowDialog(form);
			};
			form.Controls.Add(tabs);
			form.Controls.Add(drukuj);
			Application.Run(form);
		}
	}
}
