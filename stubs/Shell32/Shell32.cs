// Stand-in for the Windows shell's type library (Shell32): the two interfaces 002's own
// declarations (002/src/Shell32/shellfolderview.cs) name but do not declare. Declarations only.
using System.Runtime.InteropServices;

namespace Shell32
{
    [ComImport, Guid("744129E0-CBE5-11CE-8350-444553540000")]
    public interface FolderItems
    {
    }

    [ComImport, Guid("177160CA-BB5A-411C-841D-BD38FACDEAA0")]
    public interface IShellDispatch3
    {
    }
}
