/*
 * Wraps one optional funnel goal type and streams it ahead of the AbstractXMLizable base fields.
 * The value is nullable, so a goal type written as null reads back as no value rather than a
 * default enum member.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System;

    public class FunnelFormatSpec__FunnelGoal : AbstractXMLizable, IExternalizable
    {
        private System.Nullable<FunnelFormatSpec__FunnelGoal__FunnelGoalType> funnelGoalType;

        public override void ReadExternal(AMFObjectInput input)
        {
            // Casting a null object to the nullable enum yields null instead of throwing, while an
            // object of another type throws InvalidCastException.
            this.funnelGoalType = (FunnelFormatSpec__FunnelGoal__FunnelGoalType?) CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Written at the same position ReadExternal reads it, before the base fields.
            CSSerializer.WriteObject(output, this.funnelGoalType, new double[0]);
            base.WriteExternal(output);
        }

        public System.Nullable<FunnelFormatSpec__FunnelGoal__FunnelGoalType> FunnelGoalType
        {
            get
            {
                return this.funnelGoalType;
            }
            set
            {
                this.funnelGoalType = value;
            }
        }

        /// <summary>
        /// Pairs the dollar-separated nested class name with this type's name when the type is
        /// first used.
        /// </summary>
        static FunnelFormatSpec__FunnelGoal()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.FunnelFormatSpec$FunnelGoal", "oracle.bi.ui.cs.svs.metadata.chart.FunnelFormatSpec__FunnelGoal");
        }
    }
}
