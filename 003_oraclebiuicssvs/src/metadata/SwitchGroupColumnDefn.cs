/*
 * Adds a list of alternative ColumnDefn choices to a column definition and serializes that list
 * ahead of the base ColumnDefn fields. The static constructor maps server names to this class and
 * to ColumnDefn for the list elements.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System.Collections.Generic;
    
    public class SwitchGroupColumnDefn : ColumnDefn, IExternalizable
    {
        private System.Collections.Generic.List<ColumnDefn> choices;

        static SwitchGroupColumnDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SwitchGroupColumnDefn", "oracle.bi.ui.cs.svs.metadata.SwitchGroupColumnDefn");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnDefn", "oracle.bi.ui.cs.svs.metadata.ColumnDefn");
        }

        public SwitchGroupColumnDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // ReadGenericObject receives the closed List<ColumnDefn> type. The list must be read
            // before base.ReadExternal because WriteExternal writes it before the base fields.
            this.choices = (List<ColumnDefn>)CSSerializer.ReadGenericObject(input, typeof(List<ColumnDefn>), new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.choices, new double[0]);
            base.WriteExternal(output);
        }

        public List<ColumnDefn> Choices
        {
            get
            {
                return this.choices;
            }
            set
            {
                this.choices = value;
            }
        }
    }
}
