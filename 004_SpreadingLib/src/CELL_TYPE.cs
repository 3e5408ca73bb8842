/*
 * Declares a COM interop enum of three cell kinds, numbered 0 to 2, identified through its
 * TypeIdentifier scope.
 */
namespace SpreadingLib;

using System.Runtime.InteropServices;

/// <summary>
/// Represents the CELL_TYPE enumeration.
/// </summary>
[Guid("84080459-5A46-4C70-A327-32721E058CDE")]
[TypeIdentifier("5475515F-7665-4DF2-A59C-29C3244AE270", "SpreadingLib.CELL_TYPE")]
public enum CELL_TYPE
{
    CT_POUNDMISSING = 0,
    CT_MEMBERNAME = 1,
    CT_DATA = 2
}
