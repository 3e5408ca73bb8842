using System;

namespace PritaLor
{
    /// <summary>
    /// Registration facts of one file the add-in registers: its ProgID, registry path and id, and
    /// the tool that registers it ("regasm" or "regsvr").
    /// </summary>
    internal struct FileDetails
    {
        public string sFileProgID;
        public string sFileRegPath;
        public string sFileRegID;
        public string sType;
    }

    /// <summary>
    /// Predefined registry hive handles for the native registry calls.
    /// </summary>
    internal static class RegistryReflection
    {
        public static readonly UIntPtr HIVE_HKLM = new UIntPtr(0x80000002u);
    }
}
