namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Page1's pregnancy number changed.
	/// </summary>
	public delegate void CiazaNumerChanged(Page1 page1);
}
