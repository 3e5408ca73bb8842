/*
 * Extends the format Title with a border, a nullable title type and a transparent-fill flag.
 * ReadExternal and WriteExternal handle these three fields in the same order and then call the
 * Title methods, which in turn defer to AbstractXMLizable. This type's values therefore precede
 * the Title data in the stream. The static constructor registers a class alias.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
   public class ChartTitle : oracle.bi.ui.cs.svs.metadata.format.Title, IExternalizable
   {
      private oracle.bi.ui.cs.svs.metadata.format.Border border;
      private Nullable<ChartTitle__TitleType> titleType;
      private bool transparentFill;

      static ChartTitle()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartTitle", "oracle.bi.ui.cs.svs.metadata.chart.ChartTitle");
      }

      public oracle.bi.ui.cs.svs.metadata.format.Border Border
      {
         set { border = value; }
         get { return border; }
      }

      public Nullable<ChartTitle__TitleType> TitleType
      {
         set { titleType = value; }
         get { return titleType; }
      }

      public bool TransparentFill
      {
         set { transparentFill = value; }
         get { return transparentFill; }
      }

      
      public override void ReadExternal(AMFObjectInput input)
      {
         border = (oracle.bi.ui.cs.svs.metadata.format.Border)CSSerializer.ReadObject(input);

         titleType = (Nullable<ChartTitle__TitleType>)CSSerializer.ReadObject(input);

         // transparentFill is a plain bool: it uses ReadBoolean to match the WriteBoolean at the
         // same slot, has no null state and defaults to false.
         transparentFill =input.ReadBoolean();

         base.ReadExternal(input);
      }

      public override void WriteExternal(AMFObjectOutput output)
      {
         CSSerializer.WriteObject(output, border);

         CSSerializer.WriteObject(output, titleType);

         output.WriteBoolean(transparentFill);

         base.WriteExternal(output);
      }
   }
}
