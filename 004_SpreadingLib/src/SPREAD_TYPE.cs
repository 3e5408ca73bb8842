/*
 * Declares a COM interop enum of eleven spread kinds, embedded through its TypeIdentifier scope.
 */
namespace SpreadingLib;

using System.Runtime.InteropServices;

/// <summary>
/// Represents the SPREAD_TYPE enumeration.
/// </summary>
[Guid("5CD3AB2C-8C6B-45B7-83D6-B7E1897ACD83")]
[TypeIdentifier("5475515F-7665-4DF2-A59C-29C3244AE270", "SpreadingLib.SPREAD_TYPE")]
public enum SPREAD_TYPE
{
    /// <summary>
    /// ST_EVEN alone is negative; the other members run contiguously from 0 to 9.
    /// </summary>
    ST_EVEN = -1,
    ST_FLOW_NO_445 = 0,
    ST_FLOW_445 = 1,
    ST_FLOW_454 = 2,
    ST_FLOW_544 = 3,
    ST_FIRST = 4,
    ST_LAST = 5,
    ST_AVERAGE = 6,
    ST_AVERAGE_AVERAGE = 7,
    ST_AVERAGE_365 = 8,
    ST_FILL = 9
}
