/*
 * Extends a list model with prompt details: the indices that constrain it, a constrained flag, a
 * last-window flag, an index id, a JSON string and runtime data. Its six fields go on the wire
 * ahead of ListDataModel's, which in turn come ahead of DataModel's, so all three levels share one
 * fixed sequence. The JSON string is the only field tied to a client version, with 4.0 passed both
 * when reading and when writing.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class PromptListDataModel : ListDataModel , IPromptListDataModel
    {
        private List<int> constrainedByIndices;
        private bool isConstrained;
        private bool isLastWindow;
        private int promptIndexID = 0;
        /// <summary>
        /// The version on this attribute matches the arrays passed for this field in ReadExternal
        /// and WriteExternal, so the three are changed together.
        /// </summary>
        [ClientVersion(new double[]{4.0})]
        private string promptJSONString = null;
        private string runtimeData = null;

        /// <returns> The constrainedByIndices
        /// </returns>
        public List<int> ConstrainedByIndices
        {
            get
            {
                return constrainedByIndices;
            }
            set
            {
                constrainedByIndices = value;
            }
        }
        public bool IsConstrained
        {
            get
            {
                return isConstrained;
            }
            set
            {
                isConstrained = value;
            }
        }
        public bool IsLastWindow
        {
            get
            {
                return isLastWindow;
            }
            set
            {
                isLastWindow = value;
            }
        }
        public int PromptIndexID
        {
            get
            {
                return promptIndexID;
            }
            set
            {
                promptIndexID = value;
            }
        }
        public string PromptJSONString
        {
            get
            {
                return promptJSONString;
            }
            set
            {
                promptJSONString = value;
            }
        }
        /// <returns> The runtimeData
        /// </returns>
        public string RuntimeData
        {
            get
            {
                return runtimeData;
            }
            set
            {
                runtimeData = value;
            }
        }


        static PromptListDataModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.PromptListDataModelImpl", "oracle.bi.ui.cs.svs.datamodel.PromptListDataModel");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // ReadGenericObject is given List<int>, so the elements come back as ints. The two
            // flags and the id that follow are read as raw AMF primitives.
            constrainedByIndices = (List<int>) CSSerializer.ReadGenericObject(input, typeof(List<int>));
            isConstrained = input.ReadBoolean();
            isLastWindow = input.ReadBoolean();
            promptIndexID = input.ReadInt();
            // Unlike the other object reads, this one passes a version array. That array equals
            // the one in WriteExternal and on the field's attribute.
            promptJSONString = (string) CSSerializer.ReadObject(input, new double[]{4.0});
            runtimeData = (string) CSSerializer.ReadObject(input);
            // Called last, so ListDataModel's fields and then DataModel's are read after this
            // class's six.
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, constrainedByIndices);
            output.WriteBoolean(isConstrained);
            output.WriteBoolean(isLastWindow);
            output.WriteInt(promptIndexID);
            CSSerializer.WriteObject(output, promptJSONString, new double[]{4.0});
            CSSerializer.WriteObject(output, runtimeData);
            base.WriteExternal(output);
        }
    }
}
