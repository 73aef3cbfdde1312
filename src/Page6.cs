using System.Drawing;
using System.Windows.Forms;
using Lormebex.Printing;

namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Charts: the risk of delivery at or before 32 weeks by cervical length (Heath 1998, interpolated).
	/// </summary>
	public class Page6 : UserControl
	{
		public Wykres WykresRisk;
		public WykresControl wykresRiskControl;

		public Page6()
		{
			this.WykresRisk = new Wykres("długość szyjki [mm]", "ryzyko porodu ≤ 32 tyg. [%]", 60, 100,
				new PointF[] { new PointF(5, 78), new PointF(15, 4), new PointF(50, 0.5f) });
			this.wykresRiskControl = new WykresControl();
			this.wykresRiskControl.Wykres = WykresRisk;
			FunHelp.strona(this, "Ryzyko porodu przedwczesnego wg długości szyjki macicy (Heath 1998, interpolacja):", wykresRiskControl);
			this.Name = "Page6";
		}
	}
}
