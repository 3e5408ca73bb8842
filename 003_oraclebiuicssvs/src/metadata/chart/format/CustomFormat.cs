/*
 * Extends SimpleNumericFormatBase with a symbols flag, separate negative and positive format
 * strings, and prefix and postfix symbol strings. ReadExternal and WriteExternal move these five
 * fields in field-name order, then hand the stream to the base class for its own fields, so this
 * type's values come first. The static constructor registers a class alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
  public class CustomFormat : SimpleNumericFormatBase, IExternalizable
  {
     private bool hasSymbolsInFormatStr;
     /// <summary>
     /// m_negativeFormat and m_positiveFormat are separate from the base class's negativeFormat and
     /// positiveFormat, and both pairs are serialized. These two are written without a version
     /// array, while the base pair carries one.
     /// </summary>
     private string m_negativeFormat;
     private string m_positiveFormat;
     private string postfixSymbolString;
     private string prefixSymbolString;
     
     static CustomFormat()
     {
        CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.CustomFormat", "oracle.bi.ui.cs.svs.metadata.chart.format.CustomFormat");
     }

     public bool HasSymbolsInFormatStr
     {
       set { hasSymbolsInFormatStr = value; }
       get { return hasSymbolsInFormatStr; }
     }

     public string M_negativeFormat
     {
       set { m_negativeFormat = value; }
       get { return m_negativeFormat; }
     }

     public string M_positiveFormat
     {
       set { m_positiveFormat = value; }
       get { return m_positiveFormat; }
     }

     public string PostfixSymbolString
     {
       set { postfixSymbolString = value; }
       get { return postfixSymbolString; }
     }

     public string PrefixSymbolString
     {
       set { prefixSymbolString = value; }
       get { return prefixSymbolString; }
     }

     
     public override void ReadExternal(AMFObjectInput input)
     {
       // The flag is a plain bool read with ReadBoolean. The four strings come through
       // CSSerializer and are cast to string, and the cast yields null if ReadObject returns null.
       hasSymbolsInFormatStr = input.ReadBoolean();

       m_negativeFormat = (string)CSSerializer.ReadObject(input);

       m_positiveFormat = (string)CSSerializer.ReadObject(input);

       postfixSymbolString = (string)CSSerializer.ReadObject(input);

       prefixSymbolString = (string)CSSerializer.ReadObject(input);

       base.ReadExternal(input);
     }

     public override void WriteExternal(AMFObjectOutput output)
     {
       output.WriteBoolean(hasSymbolsInFormatStr);

       CSSerializer.WriteObject(output, m_negativeFormat);

       CSSerializer.WriteObject(output, m_positiveFormat);

       CSSerializer.WriteObject(output, postfixSymbolString);

       CSSerializer.WriteObject(output, prefixSymbolString);

       base.WriteExternal(output);
     }
  }
}
