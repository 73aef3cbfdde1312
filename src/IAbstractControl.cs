using System.Windows.Forms;

namespace Lormebex.Common
{
	/// <summary>
	/// A module's control that the host shows as tabs: one page per title.
	/// </summary>
	public interface IAbstractControl
	{
		Control[] GetPages();
		string[] GetNames();
	}
}
