/*
 * Holds a list of ICriteria and an op string on top of the CriteriaDefn state, and streams both
 * through the AMF externalization hooks. The static constructor registers the server-side names
 * for this class and for the ICriteria element type. WriteExternal emits the two fields before
 * handing off to the base. ReadExternal consumes them in that same order before the base reads its
 * own share.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System.Collections.Generic;
    
    public class SetCriteriaDefn : CriteriaDefn, IExternalizable
    {
        /// <summary>
        /// Both fields carry the 1.2 client-version tag, and every read and write call for them
        /// passes the same { 1.2 } array.
        /// </summary>
        [ClientVersion(new double[] { 1.2 })]
        private List<ICriteria> criteriaSet;
        [ClientVersion(new double[] { 1.2 })]
        private string op;

        static SetCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SetCriteriaDefn", "oracle.bi.ui.cs.svs.metadata.SetCriteriaDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.Criteria", "oracle.bi.ui.cs.svs.metadata.ICriteria");
        }

        public SetCriteriaDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The list is read before op because WriteExternal writes it first; swapping the two
            // lines would cast the wrong value and throw.
            this.criteriaSet = (List<ICriteria>)CSSerializer.ReadGenericObject(input, typeof(List<ICriteria>), new double[] { 1.2 });
            this.op = (string)CSSerializer.ReadObject(input, new double[] { 1.2 });
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.criteriaSet, new double[] { 1.2 });
            CSSerializer.WriteObject(output, this.op, new double[] { 1.2 });
            base.WriteExternal(output);
        }

        public List<ICriteria> CriteriaSet
        {
            get
            {
                return this.criteriaSet;
            }
            set
            {
                this.criteriaSet = value;
            }
        }
        public string Op
        {
            get
            {
                return this.op;
            }
            set
            {
                this.op = value;
            }
        }
    }
}
