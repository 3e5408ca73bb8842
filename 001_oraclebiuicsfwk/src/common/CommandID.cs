namespace oracle.bi.ui.cs.fwk.common
{
    /// <summary>
    /// Identifies a command; named by the AMF3 reader.
    /// </summary>
    public class CommandID
    {
    }
}
