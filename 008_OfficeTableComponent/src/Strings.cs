/*
 * Exposes the component's user-facing texts as properties, each looked up by its own name through
 * one ResourceManager bound to this assembly's OfficeTableComponent.Strings resource.
 */
namespace OfficeTableComponent
{
    /// <summary>
    /// The component's user-facing strings (Strings.resx).
    /// </summary>
    internal static class Strings
    {
        private static readonly System.Resources.ResourceManager resourceMan =
            new System.Resources.ResourceManager("OfficeTableComponent.Strings", typeof(Strings).Assembly);

        /// <summary>
        /// While null, GetString falls back to the current UI culture; setting it switches every
        /// later lookup.
        /// </summary>
        internal static System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property calls this on every read and caches nothing, so a change of Culture takes
        /// effect at once.
        /// </summary>
        private static string Get(string name) { return resourceMan.GetString(name, Culture); }

        internal static string STR_CANCELED_BY_USER { get { return Get("STR_CANCELED_BY_USER"); } }
        internal static string STR_CAPTION { get { return Get("STR_CAPTION"); } }
        internal static string STR_DEFAULT_SECURE { get { return Get("STR_DEFAULT_SECURE"); } }
        internal static string STR_DISRUPTIVE_CHANGE { get { return Get("STR_DISRUPTIVE_CHANGE"); } }
        internal static string STR_DONT_SHOW_AGAIN { get { return Get("STR_DONT_SHOW_AGAIN"); } }
        internal static string STR_INSERT_PPT_TABLE_LIMIT { get { return Get("STR_INSERT_PPT_TABLE_LIMIT"); } }
        internal static string STR_INSERT_WORD_COLUMNS_LIMIT { get { return Get("STR_INSERT_WORD_COLUMNS_LIMIT"); } }
        internal static string STR_INSERT_WORD_ROWS_LIMIT { get { return Get("STR_INSERT_WORD_ROWS_LIMIT"); } }
    }
}
