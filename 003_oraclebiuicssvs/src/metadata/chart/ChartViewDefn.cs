/*
 * Adds no fields to BaseGraphViewDefn. Both serialization methods pass the stream straight to the
 * base, so this type's stream layout is the base layout. The static constructor only registers a
 * class alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
   public class ChartViewDefn : BaseGraphViewDefn, IExternalizable
   {
      static ChartViewDefn()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.ChartViewDefn");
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
