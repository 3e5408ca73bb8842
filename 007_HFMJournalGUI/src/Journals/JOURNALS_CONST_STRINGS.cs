/*
 * Groups string constants as internal const members of a struct. Each use is bound to the literal
 * value, so changing a value means rebuilding everything in the assembly that reads it.
 */
using HFMJournalGUI;
using Microsoft.Win32;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Net.NetworkInformation;
using System.Security.Authentication.ExtendedProtection;
using System.Security.Policy;
using System.Windows.Forms;


namespace Journals
{
    // Strings used for the menu caption, journal actions, template types and accelerator keys.
    internal struct JOURNALS_CONST_STRINGS
    {
        /// <summary>
        /// In a Windows menu caption the ampersand marks the next letter, J, as the access key; the
        /// constant below holds the same text without the ampersand.
        /// </summary>
        internal const string STR_JOURNAL_HFM_JOURNALS          = "Oracle &Journals";
        internal const string STR_JOURNAL_HFM_JOURNAL_WITHOUT_AMP = "Oracle Journals";

        /// <summary>
        /// The seven lowercase action keywords line up by name with the seven JournalActions
        /// members; a comparison against them only matches differently cased input if it ignores
        /// case.
        /// </summary>
        internal const string ACTION_DELETE                     = "delete";
        internal const string ACTION_SUBMIT                     = "submit";
        internal const string ACTION_UNSUBMIT                   = "unsubmit";
        internal const string ACTION_APPROVE                    = "approve";
        internal const string ACTION_REJECT                     = "reject";
        internal const string ACTION_POST                       = "post";
        internal const string ACTION_UNPOST                     = "unpost";

        /// <summary>
        /// The three template keywords are the TemplateType member names Blank, Standard and
        /// Recurring, written in lowercase.
        /// </summary>
        internal const string TEMPLATE_TYPE_BLANK               = "blank";
        internal const string TEMPLATE_TYPE_STANDARD            = "standard";
        internal const string TEMPLATE_TYPE_RECURRING           = "recurring";

        /// <summary>
        /// Each accelerator is a single uppercase letter, and no two constants share one, so each
        /// can mark a different menu item without a clash.
        /// </summary>
        internal const string ACCEL_KEY_A                       = "A";
        internal const string ACCEL_KEY_B                       = "B";
        internal const string ACCEL_KEY_D                       = "D";
        internal const string ACCEL_KEY_E                       = "E";
        internal const string ACCEL_KEY_F                       = "F";
        internal const string ACCEL_KEY_H                       = "H";
        internal const string ACCEL_KEY_J                       = "J";
        internal const string ACCEL_KEY_L                       = "L";
        internal const string ACCEL_KEY_N                       = "N";
        internal const string ACCEL_KEY_P                       = "P";
        internal const string ACCEL_KEY_R                       = "R";
        internal const string ACCEL_KEY_S                       = "S";
        internal const string ACCEL_KEY_T                       = "T";
        internal const string ACCEL_KEY_U                       = "U";
        internal const string ACCEL_KEY_Y                       = "Y";

    }  // struct JOURNALS_CONST_STRINGS

}  // namespace Journals
