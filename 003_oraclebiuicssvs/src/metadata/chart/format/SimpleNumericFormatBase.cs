/*
 * Holds the number-format settings shared by the chart numeric formats derived from it:
 * separators, locale, a formatted string, maximum decimal digits and negative/positive formatting.
 * It is the root of their serialization chain. ReadExternal and WriteExternal are virtual, handle
 * ten fields in field-name order and call no base method. Subclasses serialize their own fields
 * first and then call these. Four fields carry a ClientVersion attribute, and their read and write
 * calls pass the same version array as that attribute.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
   public class SimpleNumericFormatBase : IExternalizable
   {
      /// <summary>
      /// The version array on a field's attribute must match the array passed to that field's read
      /// call and its write call. Editing one without the others lets the reader and writer treat
      /// the slot differently.
      /// </summary>
      [ClientVersion(new double[] { 1.1 })]
      private bool bUseDecimalSeparator;
      private bool bUseThousandSeparator;
      /// <summary>
      /// Typed as object and stored without a cast. SimpleCurrencyFormat adds its own locale field,
      /// so objects of that type carry both values in separate slots.
      /// </summary>
      [ClientVersion(new double[] { 4d })]
      private object lLocale;
      private string m_bFormattedString;
      private string m_decimalSeparator;
      private string m_thousandSeparator;
      /// <summary>
      /// This is the only int field and uses ReadInt/WriteInt. It has no null form and is 0 until
      /// set or read.
      /// </summary>
      private int nMaxDecimalDigits;
      [ClientVersion(new double[] { 4d })]
      private string negativeFormat;
      private Nullable<oracle.bi.ui.cs.svs.metadata.format.NumberFormat__NegativeType> negativeType;
      [ClientVersion(new double[] { 4d })]
      private string positiveFormat;

      static SimpleNumericFormatBase()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.SimpleNumericFormatBase", "oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase");
      }

      public bool BUseDecimalSeparator
      {
         set { bUseDecimalSeparator = value; }
         get { return bUseDecimalSeparator; }
      }

      public bool BUseThousandSeparator
      {
         set { bUseThousandSeparator = value; }
         get { return bUseThousandSeparator; }
      }

      public object LLocale
      {
         set { lLocale = value; }
         get { return lLocale; }
      }

      public string M_bFormattedString
      {
         set { m_bFormattedString = value; }
         get { return m_bFormattedString; }
      }

      public string M_decimalSeparator
      {
         set { m_decimalSeparator = value; }
         get { return m_decimalSeparator; }
      }

      public string M_thousandSeparator
      {
         set { m_thousandSeparator = value; }
         get { return m_thousandSeparator; }
      }

      public int NMaxDecimalDigits
      {
         set { nMaxDecimalDigits = value; }
         get { return nMaxDecimalDigits; }
      }

      public string NegativeFormat
      {
         set { negativeFormat = value; }
         get { return negativeFormat; }
      }

      public Nullable<oracle.bi.ui.cs.svs.metadata.format.NumberFormat__NegativeType> NegativeType
      {
         set { negativeType = value; }
         get { return negativeType; }
      }

      public string PositiveFormat
      {
         set { positiveFormat = value; }
         get { return positiveFormat; }
      }
      

      /// <summary>
      /// Reads the ten slots in the order WriteExternal writes them. The subclass overrides call
      /// this last, after consuming their own fields, so the stream must already be positioned at
      /// the first base slot.
      /// </summary>
      public virtual void ReadExternal(AMFObjectInput input)
      {
        bUseDecimalSeparator = input.ReadBoolean(new double[] { 1.1 });

        bUseThousandSeparator = input.ReadBoolean();

        // lLocale, negativeFormat and positiveFormat share the {4} array. The slots between them
        // use the plain overloads without a version array.
        lLocale = CSSerializer.ReadObject(input, new double[] { 4d });

        m_bFormattedString = (string)CSSerializer.ReadObject(input);

        m_decimalSeparator = (string)CSSerializer.ReadObject(input);

        m_thousandSeparator = (string)CSSerializer.ReadObject(input);

        nMaxDecimalDigits = input.ReadInt();

        negativeFormat = (string)CSSerializer.ReadObject(input, new double[] { 4d });

        negativeType = (Nullable<oracle.bi.ui.cs.svs.metadata.format.NumberFormat__NegativeType>)CSSerializer.ReadObject(input);

        positiveFormat = (string)CSSerializer.ReadObject(input, new double[] { 4d });

      }

      /// <summary>
      /// Mirrors ReadExternal slot for slot. The subclass overrides write their own fields first
      /// and then call this, so these values close a numeric format's part of the stream.
      /// </summary>
      public virtual void WriteExternal(AMFObjectOutput output)
      {
        output.WriteBoolean(bUseDecimalSeparator, new double[] { 1.1 });

        output.WriteBoolean(bUseThousandSeparator);

        CSSerializer.WriteObject(output, lLocale, new double[] { 4d });

        CSSerializer.WriteObject(output, m_bFormattedString);

        CSSerializer.WriteObject(output, m_decimalSeparator);

        CSSerializer.WriteObject(output, m_thousandSeparator);

        output.WriteInt(nMaxDecimalDigits);

        CSSerializer.WriteObject(output, negativeFormat, new double[] { 4d });

        CSSerializer.WriteObject(output, negativeType);

        CSSerializer.WriteObject(output, positiveFormat, new double[] { 4d });

      }
   }
}
