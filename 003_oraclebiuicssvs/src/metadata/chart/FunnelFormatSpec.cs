/*
 * Holds funnel chart formatting on top of ChartFormatSpec: one goal object and one thresholds
 * object, each with a read-write property. ReadExternal and WriteExternal stream the two objects
 * through CSSerializer, goal first, and then hand the same stream to the base class. Both methods
 * must keep this same order, or a written object will not read back correctly.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class FunnelFormatSpec : ChartFormatSpec, IExternalizable
    {
        private FunnelFormatSpec__FunnelGoal funnelGoal;
        private FunnelFormatSpec__FunnelThresholds funnelThresholds;

        /// <summary>
        /// Reads this class's two objects first and ChartFormatSpec's fields last. A null from
        /// CSSerializer leaves the property null, and an object of another type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.funnelGoal = (FunnelFormatSpec__FunnelGoal) CSSerializer.ReadObject(input, new double[0]);
            this.funnelThresholds = (FunnelFormatSpec__FunnelThresholds) CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Mirrors ReadExternal step for step: goal, thresholds, then base. Reordering only one
            // side shifts every later value.
            CSSerializer.WriteObject(output, this.funnelGoal, new double[0]);
            CSSerializer.WriteObject(output, this.funnelThresholds, new double[0]);
            base.WriteExternal(output);
        }

        public FunnelFormatSpec__FunnelGoal FunnelGoal
        {
            get
            {
                return this.funnelGoal;
            }
            set
            {
                this.funnelGoal = value;
            }
        }

        public FunnelFormatSpec__FunnelThresholds FunnelThresholds
        {
            get
            {
                return this.funnelThresholds;
            }
            set
            {
                this.funnelThresholds = value;
            }
        }

        /// <summary>
        /// A static constructor runs once, before the first instance is made or a static member is
        /// used, so the alias below is registered by then.
        /// </summary>
        static FunnelFormatSpec()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.FunnelFormatSpec", "oracle.bi.ui.cs.svs.metadata.chart.FunnelFormatSpec");
        }
    }
}
