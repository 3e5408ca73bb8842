/*
 * Adds no fields to ChartViewDefn. ReadExternal and WriteExternal forward to it, and through it to
 * BaseGraphViewDefn, so the stream layout matches the base graph definition's. The static
 * constructor registers this type's own alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
   public class MicroChartViewDefn : ChartViewDefn, IExternalizable
   {
      static MicroChartViewDefn()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.MicroChartViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.MicroChartViewDefn");
      }
      

      public override void ReadExternal(AMFObjectInput input)
      {
 
         base.ReadExternal(input);
      }

      public override void WriteExternal(AMFObjectOutput output)
      {

         base.WriteExternal(output);
      }

   }
}
