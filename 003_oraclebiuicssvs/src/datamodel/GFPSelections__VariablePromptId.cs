/*
 * Adds a variable name to the prompt id it extends and carries it over AMF. The name is written
 * before the base class's fields, so reading and writing must keep that order.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class GFPSelections__VariablePromptId : GFPSelections__PromptId , IExternalizable
    {
        private string variableName = null;

        public string VariableName
        {
            get
            {
                return variableName;
            }
            set
            {
                variableName = value;
            }
        }


        /// <summary>
        /// Runs once before the type is first used. It pairs the server name, in which '$' marks
        /// the nested class, with the '__' form used here.
        /// </summary>
        static GFPSelections__VariablePromptId()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.GFPSelections$VariablePromptId", "oracle.bi.ui.cs.svs.datamodel.GFPSelections__VariablePromptId");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            variableName = (string) CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, variableName);
            base.WriteExternal(output);
        }
    }
}
