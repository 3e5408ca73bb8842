/*
 * Adds an identifier to the alt text of an object, wrapped as @Ignore<sv="...">, and reads it
 * back, but only when the DescriptionInAltTextSupport registry option is nonzero. When the option
 * is zero, each method returns its input unchanged, or just the bare ID. The option is read once
 * and cached in a static field, so a change in the registry is not seen again in the same process.
 */
using System;
using System.Windows.Forms;
using Profiler;

namespace OfficeTableComponent
{
    public class AltTextHelper
    {
        /// <summary>
        /// -1 means the option has not been read yet; GetDescriptionInAltTextSupport replaces it
        /// with the registry value or with 0.
        /// </summary>
        static int m_descriptionInAltTextSupport = -1;

        public static string StripFromUserDescr(string src)
        {
            if (GetDescriptionInAltTextSupport() == 0)
                return src;

            string str = src;

            string before = "@Ignore<";

            int pos = str.LastIndexOf(before);
            if (pos == -1)
                return src;

            // Skips the 8 characters of "@Ignore<". Only the last tag is used; for example
            // "Sales@Ignore<sv=\"A.B\">" gives "A.B".
            string after = str.Substring(pos + 8);

            pos = after.IndexOf("sv=\"");
            if (pos == -1)
                return src;

            after = after.Substring(pos + 4);
            int endPos = after.IndexOf('"');
            after = after.Substring(0, endPos);

            return after;
        }

        public static string AddIgnoreToFullID(string fullID)
        {
            if (GetDescriptionInAltTextSupport() == 0)
                return fullID;

            return "@Ignore<sv=\"" + fullID + "\">";
        }
        /// <summary>
        /// When the option is off this returns only fullID and drops src. For example
        /// "x@Ignore&lt;sv=\"old\"&gt;" with "new" gives "x@Ignore&lt;sv=\"new\"&gt;": the tag is
        /// found at 1, sv=" at 9, the closing quote at 16, and the text between 13 and 16 is
        /// replaced.
        /// </summary>
        public static string AddFullIDtoExistingAltText(string src, string fullID)
        {
            if (GetDescriptionInAltTextSupport() == 0)
                return fullID;

            string str = src;

            string before = "@Ignore<";

            int pos = str.LastIndexOf(before);
            if (pos == -1)
            {
                src += AddIgnoreToFullID(fullID);
                return src;
            }
            pos = str.IndexOf("sv=\"", pos);

            int end_pos = str.IndexOf("\"", pos + 4);

            src = str.Substring(0, pos + 4) + fullID + str.Substring(end_pos);

            return src;
        }
        public static int GetDescriptionInAltTextSupport()
        {
            if (m_descriptionInAltTextSupport == -1)
            {
                Microsoft.Win32.RegistryKey rgKey =
                     Microsoft.Win32.Registry.CurrentUser.OpenSubKey(
                     "Software\\Hyperion Solutions\\HyperionSmartView\\Options"
                     );

                if (rgKey != null)
                {
                    // A missing value falls back to 0, so only a stored nonzero number turns the
                    // feature on.
                    uint descriptionInAltTextSupport = Convert.ToUInt32(rgKey.GetValue("DescriptionInAltTextSupport", 0));
                    m_descriptionInAltTextSupport = (int)descriptionInAltTextSupport;
                }
                else
                {
                    m_descriptionInAltTextSupport = 0;
                }
            }
            return m_descriptionInAltTextSupport;
        }
    }
}
