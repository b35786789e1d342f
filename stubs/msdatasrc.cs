// Stands in for msdatasrc, the data source interfaces: only the marker a chart is bound through.
namespace msdatasrc
{
	/// <summary>
	/// An object a chart can be bound to (the pivot table's GetOcx()).
	/// </summary>
	public interface DataSource
	{
	}
}
