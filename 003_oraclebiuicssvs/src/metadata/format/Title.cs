/*
 * Holds a title's caption, display format, text format and nullable mode, and serializes them over
 * AMF. ReadExternal and WriteExternal handle the four fields in the same order and then defer to
 * AbstractXMLizable. ChartTitle derives from this class and writes its own fields ahead of these.
 * The static constructor registers a class alias.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
   public class Title : AbstractXMLizable, IExternalizable
   {
      private Caption caption;
      private DisplayFormat displayFormat;
      private TextFormat format;
      private Nullable<Title__TitleMode> mode;

      static Title()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Title", "oracle.bi.ui.cs.svs.metadata.format.Title");
      }

      public Caption Caption
      {
         set { caption = value; }
         get { return caption; }
      }

      public DisplayFormat DisplayFormat
      {
         set { displayFormat = value; }
         get { return displayFormat; }
      }

      public TextFormat Format
      {
         set { this.format = value; }
         get { return this.format; }
      }

      public Nullable<Title__TitleMode> Mode
      {
         set { mode = value; }
         get { return mode; }
      }


      public override void ReadExternal(AMFObjectInput input)
      {
         // Each cast must match the type written at the same slot by WriteExternal. Reordering
         // here without the same change there makes a cast fail, because caption, displayFormat
         // and format have different types.
         caption = (Caption)CSSerializer.ReadObject(input);
         displayFormat = (DisplayFormat)CSSerializer.ReadObject(input);
         this.format = (TextFormat)CSSerializer.ReadObject(input);
         mode = (Nullable<Title__TitleMode>)CSSerializer.ReadObject(input);

         base.ReadExternal(input);
      }

      public override void WriteExternal(AMFObjectOutput output)
      {
         CSSerializer.WriteObject(output, caption);
         CSSerializer.WriteObject(output, displayFormat);
         CSSerializer.WriteObject(output, this.format);
         CSSerializer.WriteObject(output, mode);

         base.WriteExternal(output);
      }
   }
}
