using System.Windows.Forms;
using Lormebex.Ciaza.Ciaza15;
using Xunit;

namespace Lormebex.Tests
{
	public class HostTests
	{
		[Fact]
		public void SevenPagesWithTheirTitles()
		{
			Ciaza15DataModule data;
			Ciaza15Control c = Host.Start(out data);
			Assert.Equal(new[] { "Dane badania", "Biometria płodu", "Anatomia płodu", "Ocena serca",
				"Kosmówka, ocena przydatków i szyjki macicy", "Wykresy", "Wnioski" }, c.GetNames());
			Assert.Equal(7, c.GetPages().Length);
			foreach (Control page in c.GetPages())
				Assert.NotEmpty(page.Controls);
		}
	}
}
