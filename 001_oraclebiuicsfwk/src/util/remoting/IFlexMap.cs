using System.Collections;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    /// <summary>
    /// A map that MapProxy sends as an anonymous object with one field per key.
    /// </summary>
    public interface IFlexMap : IDictionary
    {
    }
}
