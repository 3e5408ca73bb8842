/*
 * Property keys for the whole cube model, read by GetValueModel.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.datamodel
{
	public enum CubeModelProperty
	{
		VIEW_NAME,
		DEFAULT_VALUE,
		FORMAT_SPEC_ID
	}
}
