using System;
using System.Drawing.Printing;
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
				Render render = data.FillRender(new Render());
				PrintPreviewDialog podglad = new PrintPreviewDialog { Document = render, Width = 900, Height = 700 };
				// Mono's print preview leaves its print button (tag 0) without an action.
				foreach (Control k in podglad.Controls)
					if (k is ToolBar && Type.GetType("Mono.Runtime") != null)
						((ToolBar)k).ButtonClick += delegate(object s, ToolBarButtonClickEventArgs a)
						{
							if (!0.Equals(a.Button.Tag)) return;
							render.PrintController = new StandardPrintController();
							render.Print();
						};
				podglad.ShowDialog(form);
			};
			form.Controls.Add(tabs);
			form.Controls.Add(drukuj);
			Application.Run(form);
		}
	}
}
