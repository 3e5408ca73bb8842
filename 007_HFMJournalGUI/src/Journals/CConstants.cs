namespace Journals
{
    /// <summary>
    /// Constants the dialogs compare server values with.
    /// </summary>
    internal static class CConstants
    {
        /// <summary>
        /// How the POV member lists are indented, as the server's preferences give it.
        /// </summary>
        internal static class POVMemberIndentType
        {
            internal const int MEMBER_INDENT_PARTIAL = (int)HFMJournalGUI.POVMemberIndentType.INDENT_ZERO_LEVEL_MEMBERS;
            internal const int MEMBER_INDENT_COMPLETE_DISPLAY = (int)HFMJournalGUI.POVMemberIndentType.INDENT_BASED_ON_HIERARCHY;
            internal const int MEMBER_INDENT_NONE = (int)HFMJournalGUI.POVMemberIndentType.NO_INDENTATION_REQUIRED;
        }
    }
}
