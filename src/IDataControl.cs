namespace Lormebex.Common
{
	/// <summary>
	/// A control that binds its pages to a data module.
	/// </summary>
	public interface IDataControl
	{
		void ConnectData(AbstractDataModule data);
	}
}
