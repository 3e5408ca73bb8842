// Assembly attributes of the interop assembly (stands in for the type library's generated
// interop assembly). 008's TableVersions.cs is compiled here (its SVRC interfaces are used by
// other parts); its internal OfficeTableComponent helpers stay visible to 008's assembly.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("OfficeTableComponent")]
