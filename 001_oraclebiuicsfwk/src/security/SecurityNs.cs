namespace oracle.bi.ui.cs.fwk.security
{
    /// <summary>
    /// Holds the framework's security namespace, which the analytics extension imports.
    /// </summary>
    public static class SecurityNs
    {
    }
}
