/*
 * Represents one list entry as a description, a display value and a key value, each written with
 * CSSerializer in that order. There is no base class to delegate to, so these three objects are
 * the whole wire form. ListDataModel reads and writes lists of these entries.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class ListItem : IExternalizable
    {
        private string descr;
        /// <summary>
        /// Display and key values are typed as object, so any value can be stored, and using one as
        /// a specific type needs a cast.
        /// </summary>
        private System.Object displayValue;
        private System.Object keyValue;

        public string Descr
        {
            get
            {
                return descr;
            }
            set
            {
                descr = value;
            }
        }
        public System.Object DisplayValue
        {
            get
            {
                return displayValue;
            }
            set
            {
                displayValue = value;
            }
        }
        public System.Object KeyValue
        {
            get
            {
                return keyValue;
            }
            set
            {
                keyValue = value;
            }
        }


        static ListItem()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.ListItem", "oracle.bi.ui.cs.svs.datamodel.ListItem");
        }

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // The cast throws if the first object in the stream is neither a string nor null.
            descr = (string) CSSerializer.ReadObject(input);
            displayValue = CSSerializer.ReadObject(input);
            keyValue = CSSerializer.ReadObject(input);
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, descr);
            CSSerializer.WriteObject(output, displayValue);
            CSSerializer.WriteObject(output, keyValue);
        }
    }
}
