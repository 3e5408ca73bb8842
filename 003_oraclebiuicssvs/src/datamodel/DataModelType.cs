using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	/// <summary>This enumertaion represents the types of the returned data model.</summary>
	public enum DataModelType
	{
		/// <summary>
		/// Which kind of data model a request returned.
		/// </summary>
		DEFAULT,
		NOROWS
	}
}
