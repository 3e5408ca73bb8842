/*
 * Extends SimpleNumericFormatBase with a currency symbol, a locale, and nullable negative and
 * positive currency format types. ReadExternal and WriteExternal process these four fields in
 * field-name order before the base fields, and the two methods must stay in step slot for slot.
 * The static constructor registers a class alias.
 */
using System;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
   public class SimpleCurrencyFormat : SimpleNumericFormatBase, IExternalizable
   {
      private string currencySymbol;
      /// <summary>
      /// Typed as object: the value from the stream is stored without a cast, so whatever
      /// ReadObject returns is kept and later passed to WriteObject unchanged.
      /// </summary>
      private object locale;
      private Nullable<SimpleCurrencyFormat__NegativeCurrencyFormatType> negCurFmtType;
      private Nullable<SimpleCurrencyFormat__PositiveCurrencyFormatType> posCurFmtType;

      static SimpleCurrencyFormat()
      {
         CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.SimpleCurrencyFormat", "oracle.bi.ui.cs.svs.metadata.chart.format.SimpleCurrencyFormat");
      }

      public string CurrencySymbol
      {
         set { currencySymbol = value; }
         get { return currencySymbol; }
      }

      public object Locale
      {
         set { locale = value; }
         get { return locale; }
      }

      public Nullable<SimpleCurrencyFormat__NegativeCurrencyFormatType> NegCurFmtType
      {
         set { negCurFmtType = value; }
         get { return negCurFmtType; }
      }

      public Nullable<SimpleCurrencyFormat__PositiveCurrencyFormatType> PosCurFmtType
      {
         set { posCurFmtType = value; }
         get { return posCurFmtType; }
      }
      

      public override void ReadExternal(AMFObjectInput input)
      {
        currencySymbol = (string)CSSerializer.ReadObject(input);

        locale = CSSerializer.ReadObject(input);

        // These are unboxing casts to nullable enum types. An incompatible value at either slot
        // fails the cast and stops the read partway.
        negCurFmtType = (Nullable<SimpleCurrencyFormat__NegativeCurrencyFormatType>)CSSerializer.ReadObject(input);

        posCurFmtType = (Nullable<SimpleCurrencyFormat__PositiveCurrencyFormatType>)CSSerializer.ReadObject(input);


        base.ReadExternal(input);
      }

      public override void WriteExternal(AMFObjectOutput output)
      {
        CSSerializer.WriteObject(output, currencySymbol);

        CSSerializer.WriteObject(output, locale);

        CSSerializer.WriteObject(output, negCurFmtType);

        CSSerializer.WriteObject(output, posCurFmtType);


        base.WriteExternal(output);
      }
   }
}
