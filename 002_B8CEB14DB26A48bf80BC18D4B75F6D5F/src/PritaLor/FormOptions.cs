/*
 * Carries a form's display-precision settings: minimum and maximum values for currency,
 * non-currency and percentage numbers, plus a currency-precision flag.
 */
using System.Web;

namespace PritaLor
{
    public class FormOptions
    {
        public bool useCurrencyPrecision { get; set; }
        public int precisionNonCurrencyMin { get; set; }
        public int precisionCurrencyMax { get; set; }
        public int precisionNonCurrencyMax { get; set; }
        public int precisionCurrencyMin { get; set; }
        public int precisionPercentageMin { get; set; }
        public int precisionPercentageMax { get; set; }
    }
}
