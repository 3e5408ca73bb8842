/*
 * Serves as the base for numeric display settings: a scale-adjust flag, digit bounds, a
 * negative-number style and a thousands-separator flag, written ahead of the data-format base
 * fields. CurrencyFormat builds on it and writes its own fields before calling into this layout.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class NumberFormat : DataFormat, IExternalizable
	{
		/// <summary>
		/// The scale flag is the only versioned field here; its attribute array matches the one
		/// passed to both serializer calls.
		/// </summary>
		[ClientVersion(new double[] {4})]
		private bool? bAdjustScale;

		/// <summary>
		/// Nothing here checks that minDigits stays at or below maxDigits, and either one may be
		/// null.
		/// </summary>
		private int? maxDigits;

		private int? minDigits;

		private NumberFormat__NegativeType? negativeType;

		private bool? useThousandSeparator;

		public bool? BAdjustScale
		{
			set
			{
				bAdjustScale = value;
			}
			get
			{
				return bAdjustScale;
			}
		}

		public int? MaxDigits
		{
			set
			{
				maxDigits = value;
			}
			get
			{
				return maxDigits;
			}
		}

		public int? MinDigits
		{
			set
			{
				minDigits = value;
			}
			get
			{
				return minDigits;
			}
		}

		public NumberFormat__NegativeType? NegativeType
		{
			set
			{
				negativeType = value;
			}
			get
			{
				return negativeType;
			}
		}

		public bool? UseThousandSeparator
		{
			set
			{
				useThousandSeparator = value;
			}
			get
			{
				return useThousandSeparator;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			bAdjustScale = (bool?) CSSerializer.ReadObject(input, new double[] {4});
			// The stream must supply a boxed int or null; a boxed long or double would make this
			// unboxing cast throw.
			maxDigits = (int?) CSSerializer.ReadObject(input);
			minDigits = (int?) CSSerializer.ReadObject(input);
			negativeType = (NumberFormat__NegativeType?) CSSerializer.ReadObject(input);
			useThousandSeparator = (bool?) CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, bAdjustScale, new double[] {4});
			CSSerializer.WriteObject(output, maxDigits);
			CSSerializer.WriteObject(output, minDigits);
			CSSerializer.WriteObject(output, negativeType);
			CSSerializer.WriteObject(output, useThousandSeparator);
			base.WriteExternal(output);
		}

		static NumberFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.NumberFormat", "oracle.bi.ui.cs.svs.metadata.format.NumberFormat");
		}
	}
}
