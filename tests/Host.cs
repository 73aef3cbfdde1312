using System.Windows.Forms;
using Lormebex.Ciaza.Ciaza15;
using Lormebex.Printing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lormebex.Tests
{
	/// <summary>
	/// Joins the module as the example does.
	/// </summary>
	public static class Host
	{
		public static Ciaza15Control Start(out Ciaza15DataModule data)
		{
			Ciaza15Control control = new Ciaza15Control();
			data = new Ciaza15DataModule();
			data.Initialize();
			control.ConnectData(data);
			foreach (Control page in control.GetPages())
				data.SetData(page);
			return control;
		}

		public static string Report(Ciaza15Control control, Ciaza15DataModule data)
		{
			foreach (Control page in control.GetPages())
				data.GetData(page);
			return data.FillRender(new Render()).ToString();
		}
	}
}
