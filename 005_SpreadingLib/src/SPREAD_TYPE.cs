/*
 * ST_EVEN is set to -1, so the following members count up from 0: ST_FLOW_NO_445 is 0 and ST_FILL
 * is 9.
 */
using System;
using System.Runtime.InteropServices;

namespace SpreadingLib
{
	[Guid("5CD3AB2C-8C6B-45B7-83D6-B7E1897ACD83")]
	public enum SPREAD_TYPE
	{
		ST_EVEN = -1,
		ST_FLOW_NO_445,
		ST_FLOW_445,
		ST_FLOW_454,
		ST_FLOW_544,
		ST_FIRST,
		ST_LAST,
		ST_AVERAGE,
		ST_AVERAGE_AVERAGE,
		ST_AVERAGE_365,
		ST_FILL
	}
}
