/*
 * Extends DisplayTotalDefn with a sub-total position and a totalLabelsOnly flag, both optional. It
 * registers its '$'-qualified server name against the double-underscore client name, and its two
 * fields precede all DisplayTotalDefn fields in the stream.
 */
namespace oracle.bi.ui.cs.svs.metadata.table
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System;

    public class LevelDefn__DisplaySubTotalDefn : DisplayTotalDefn, IDisplaySubTotal, IDisplayTotal, IExternalizable
    {
        private System.Nullable<LevelDefn__SubTotalPosition> subTotalPosition;
        /// <summary>
        /// Nullable, so a missing setting stays null instead of defaulting to false.
        /// </summary>
        private System.Nullable<bool> totalLabelsOnly;

        static LevelDefn__DisplaySubTotalDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.LevelDefn$DisplaySubTotalDefn", "oracle.bi.ui.cs.svs.metadata.table.LevelDefn__DisplaySubTotalDefn");
        }

        public LevelDefn__DisplaySubTotalDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Position first, then the flag, exactly as WriteExternal writes them. The base call
            // then reads aggRule, dataBodyFormat, id and memberFormat, so six values precede the
            // AbstractXMLizable part.
            this.subTotalPosition = (System.Nullable<LevelDefn__SubTotalPosition>)CSSerializer.ReadObject(input, new double[0]);
            this.totalLabelsOnly = (System.Nullable<bool>)CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.subTotalPosition, new double[0]);
            CSSerializer.WriteObject(output, this.totalLabelsOnly, new double[0]);
            base.WriteExternal(output);
        }

        /// <summary>
        /// Null when no position was given; callers must choose their own default.
        /// </summary>
        public System.Nullable<LevelDefn__SubTotalPosition> SubTotalPosition
        {
            get
            {
                return this.subTotalPosition;
            }
            set
            {
                this.subTotalPosition = value;
            }
        }
        public System.Nullable<bool> TotalLabelsOnly
        {
            get
            {
                return this.totalLabelsOnly;
            }
            set
            {
                this.totalLabelsOnly = value;
            }
        }
    }
}
