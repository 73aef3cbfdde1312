using System.Collections;

namespace Lormebex.Common
{
	/// <summary>
	/// The list of data modules that an ItemSelector walks.
	/// </summary>
	public class DataList : ArrayList
	{
	}
}
