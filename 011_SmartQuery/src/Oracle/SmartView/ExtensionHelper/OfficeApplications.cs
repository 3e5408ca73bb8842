/*
 * Lists Office host applications; Excel through Other take 0 to 3, and None takes 99.
 */
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
namespace Oracle.SmartView.ExtensionHelper
{
    public enum OfficeApplications
    {
        Excel,
        Word,
        Powerpoint,
        Other,
        None=99,
    }
}
