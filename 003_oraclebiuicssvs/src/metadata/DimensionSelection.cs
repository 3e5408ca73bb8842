/*
 * Holds one dimension selection: an id, a value named sa, and an ordered list of SelectionStep
 * items, each with plain get/set access. ReadExternal and WriteExternal move these three fields
 * through the AMF stream in the same order and then hand off to AbstractXMLizable for its own
 * part, so a change to one method's order must be copied to the other.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class DimensionSelection : AbstractXMLizable
    {
        private string id;
        private string sa;
        private System.Collections.Generic.List<SelectionStep> selectionSteps;

        public string Id
        {
            get { return id; }
            set { this.id = value; }
        }

        public string Sa
        {
            get { return sa; }
            set { this.sa = value; }
        }

        public System.Collections.Generic.List<SelectionStep> SelectionSteps
        {
            get { return selectionSteps; }
            set { this.selectionSteps = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            id = (string)CSSerializer.ReadObject(input);
            sa = (string)CSSerializer.ReadObject(input);
            // The list is cast to List<SelectionStep>; if the serializer yields an object of
            // another type, the cast throws InvalidCastException.
            selectionSteps = (System.Collections.Generic.List<SelectionStep>)CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<SelectionStep>));
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, id);
            CSSerializer.WriteObject(output, sa);
            // Written third, after id and sa, to match the read order in ReadExternal.
            CSSerializer.WriteObject(output, selectionSteps);
            base.WriteExternal(output);
        }

        static DimensionSelection()
        {
            // Besides its own name, the second alias maps the server's SelectionStep name to the
            // client SelectionStep type used as the element type of selectionSteps.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.DimensionSelection", "oracle.bi.ui.cs.svs.metadata.DimensionSelection");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionStep", "oracle.bi.ui.cs.svs.metadata.SelectionStep");
        }
    }
}
