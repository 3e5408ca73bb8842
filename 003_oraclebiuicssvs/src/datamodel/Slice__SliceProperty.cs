/*
 * Property keys for one edge slice, read by GetValueSlice.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public enum Slice__SliceProperty
	{
		SLICE_DEFAULT_VALUE, FORMAT_SPEC_ID
	}
}
