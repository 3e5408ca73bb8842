// Stand-in for the add-in core's BiDi text formatter (COM class Oracle.SmartView.Interop.BiDiUtils.BiDiFormatter),
// which lays out mixed left-to-right / right-to-left captions. Only the members callers use.
using System;
using System.Runtime.InteropServices;

namespace Oracle.SmartView.Interop.BiDiUtils
{
    [ComVisible(true)]
    [Guid("7FB16E2A-E9F5-452A-BF64-A8D97EBD3575")]
    public class BiDiFormatter
    {
        private const char RLM = '\u200F';

        /// <summary>
        /// Marks the text right-to-left when fRightToLeft is set; otherwise returns it unchanged.
        /// </summary>
        public string Format(string text, bool fRightToLeft, object options)
        {
            if (!fRightToLeft || string.IsNullOrEmpty(text))
                return text;
            return RLM + text;
        }

        /// <summary>
        /// Reverses the order of the space-separated parts: "a = b" gives "b = a".
        /// </summary>
        public string MirrorExpression(string expression)
        {
            if (string.IsNullOrEmpty(expression))
                return expression;
            string[] parts = expression.Split(' ');
            Array.Reverse(parts);
            return string.Join(" ", parts);
        }
    }
}
