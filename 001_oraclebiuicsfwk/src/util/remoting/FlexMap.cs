/*
 * A Dictionary marked IFlexMap, so that MapProxy writes it as an object whose fields are its keys.
 */
using System.Collections.Generic;

namespace oracle.bi.ui.cs.fwk.util.remoting
{
    public class FlexMap<K, V> : Dictionary<K, V>, IFlexMap 
    {
        public FlexMap()
        {
        }
        public FlexMap(FlexMap<K, V> source) : base(source) { }
    }
}
