/*
 * Extends the number format with a currency symbol, its placement and a locale. These three values
 * are written ahead of the inherited number-format fields, so both ends read the same sequence.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class CurrencyFormat : NumberFormat, IExternalizable
	{
		private string currencySymbol;

		private bool? currencySymbolBefore;

		/// <summary>
		/// Typed as object, so whatever the stream yields is kept without a cast.
		/// </summary>
		private object locale;

		public string CurrencySymbol
		{
			set
			{
				currencySymbol = value;
			}
			get
			{
				return currencySymbol;
			}
		}

		public bool? CurrencySymbolBefore
		{
			set
			{
				currencySymbolBefore = value;
			}
			get
			{
				return currencySymbolBefore;
			}
		}

		public object Locale
		{
			set
			{
				locale = value;
			}
			get
			{
				return locale;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			currencySymbol = (string)CSSerializer.ReadObject(input);
			// The unboxing cast accepts only a boxed bool or null; any other boxed type throws
			// InvalidCastException.
			currencySymbolBefore = (bool?) CSSerializer.ReadObject(input);
			locale = CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, currencySymbol);
			CSSerializer.WriteObject(output, currencySymbolBefore);
			CSSerializer.WriteObject(output, locale);
			base.WriteExternal(output);
		}

		static CurrencyFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.CurrencyFormat", "oracle.bi.ui.cs.svs.metadata.format.CurrencyFormat");
		}
	}
}
