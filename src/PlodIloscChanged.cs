namespace Lormebex.Ciaza.Ciaza15
{
	/// <summary>
	/// Page1's "ciąża mnoga" changed.
	/// </summary>
	public delegate void PlodIloscChanged(Page1 page1);
}
