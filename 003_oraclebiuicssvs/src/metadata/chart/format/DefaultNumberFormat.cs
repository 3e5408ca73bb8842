/*
 * Adds no fields to SimpleNumericFormatBase and carries a ClientVersion attribute of 3. Both
 * serialization methods end by delegating to the base class, so the stream holds only the base
 * fields. The static constructor registers a class alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
   [ClientVersion(new double[] { 3d })]
   public class DefaultNumberFormat : SimpleNumericFormatBase, IExternalizable
   {
      static DefaultNumberFormat()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.DefaultNumberFormat", "oracle.bi.ui.cs.svs.metadata.chart.format.DefaultNumberFormat");
      }

      
      

      public override void ReadExternal(AMFObjectInput input)
      {
 
         base.ReadExternal(input);
      }

      public override void WriteExternal(AMFObjectOutput output)
      {
        
         if (!VersionUtil.isSupportedByServer(output.TargetVersion, new double[]{3d}))
         {
            base.WriteExternal(output);
            return;
         }



         base.WriteExternal(output);
      }
   }
}
