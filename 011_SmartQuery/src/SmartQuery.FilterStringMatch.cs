/*
 * Describes a text-pattern filter (match kind, case handling, alias use and pattern) and renders
 * it as localized text through a table of format strings. A blank pattern counts as invalid. The
 * two static helpers report whether a pattern carries an apostrophe or a double quote, either
 * literally or as a character entity.
 */
using System.Text;
using SmartQuery.Properties;

namespace SmartQuery
{
    public class FilterStringMatch
    {
        public StringMatchType MatchType;
        public bool IgnoreCase;
        public bool UseAlias;
        public string Pattern;
        public FilterStringMatch()
        {
            // A new object starts in the invalid state: contains-match, case-sensitive, no alias
            // and an empty pattern.
            this.Invalidate();
        }
        internal bool IsValid { get { return !string.IsNullOrEmpty(Pattern); } }
        internal void Invalidate()
        {
            this.UseAlias = this.IgnoreCase = false;
            this.MatchType = StringMatchType.Contains;
            this.Pattern = string.Empty;
        }
        /// <summary>
        /// Holds four pairs, with the case-insensitive text first in each. The index is MatchType *
        /// 2, plus 1 when case matters, so MatchType must cast to 0 through 3.
        /// </summary>
        private static string[] UI_DESCRIPTORS = new string[]{
            Resources.STR_STRINGMATCH_CONTAINS_CI, Resources.STR_STRINGMATCH_CONTAINS_CS,
            Resources.STR_STRINGMATCH_STARTS_W_CI, Resources.STR_STRINGMATCH_STARTS_W_CS,
            Resources.STR_STRINGMATCH_ENDS_W_CI, Resources.STR_STRINGMATCH_ENDS_W_CS,
            Resources.STR_STRINGMATCH_WORD_CI, Resources.STR_STRINGMATCH_WORD_CS};
        private static bool GetUiDescriptor(
            FilterStringMatch obj, StringBuilder sb)
        {
            if (obj.IsValid) // string filter is not empty
            {
                // For example, MatchType cast to 1 with IgnoreCase true selects index 2, the
                // starts-with case-insensitive entry, and Pattern fills its {0}.
                sb.AppendFormat(UI_DESCRIPTORS[
                    obj.IgnoreCase ? (int)obj.MatchType * 2 : (int)obj.MatchType * 2 + 1]
                    , obj.Pattern);
                return true;
            }
            sb.Append(Resources.STR_STRINGMATCH_EMPTY);
            return false;
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            GetUiDescriptor(this, sb);
            return sb.ToString();
        }
        internal static bool ContainsApos(string pattern)
        {
            // The comparison ignores case, so entity spellings such as &#X27; also match. A null
            // pattern throws.
            return pattern.IndexOf("\'", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&apos;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#39;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#0039;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#x27;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#x0027;", System.StringComparison.InvariantCultureIgnoreCase) > -1;
        }
        internal static bool ContainsQuot(string pattern)
        {
            // Same checks as ContainsApos, applied to the double quote and its named, decimal and
            // hex entity forms.
            return pattern.IndexOf("\"", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&quot;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#34;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#0034;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#x22;", System.StringComparison.InvariantCultureIgnoreCase) > -1
                                || pattern.IndexOf("&#x0022;", System.StringComparison.InvariantCultureIgnoreCase) > -1;
        }
    }
}
