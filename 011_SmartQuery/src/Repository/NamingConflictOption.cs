namespace Repository
{
    /// <summary>
    /// How to handle an item whose name already exists
    /// </summary>
    internal enum NamingConflictOption
    {
        OverwriteWithNewerOnly,
        KeepOld,
        ErrorOut
    }
}
