/*
 * Declares the COM-visible IJournalVBA interface that VBA code calls to list, open, create, edit,
 * validate, save and act on journals, along with enums for journal actions, POV member indentation
 * and template types.
 */
using System;
using System.Runtime.InteropServices;

namespace HFMJournalGUI
{
    /// <summary>
    /// The fixed Guid keeps the interface identity the same from build to build, so VBA references
    /// registered against it keep binding.
    /// </summary>
    [Guid("2320457A-37E8-4A6C-8FB3-248BDF8D2F41"), ComVisible(true)]
    public interface IJournalVBA
    {
        void UseActiveConnectionContext(string sheetName = "");

        int ListJournals(ref string[] dims, ref string[] dimVals,
                         out string[] jrnlIds, out string[] jrnlLabels);
        int OpenJournal(string jrnId, ref string[] dims, ref string[] dimVals);
        int SetJournalProperty(string sheetName, ref string[] props, ref string[] propVals);
        int ListTemplates(out string[] templateType, out string[] templateName);
        int CreateJournal(ref string[] dims, ref string[] dimVals,
                          string templateType, ref string[] templateNames);

        int ValidateJournal(out string[] errNames, out string[] errValues);
        int SaveJournal(ref string[] props, ref string[] propVals, ref string[] dims, ref string[] dimVals);

        int PerformAction(string action);
    }

    enum JournalActions
    {
        /// <summary>
        /// Numbering starts at 1, so the following members run up by one: JBA_APPROVE is 2 and
        /// JBA_DELETE is 7.
        /// </summary>
        JBA_SUBMIT = 1,
        JBA_APPROVE,
        JBA_POST,
        JBA_UNPOST,
        JBA_UNSUBMIT,
        JBA_REJECT,
        JBA_DELETE
    }

    enum POVMemberIndentType : byte
    {
        INDENT_ZERO_LEVEL_MEMBERS = 0,
        INDENT_BASED_ON_HIERARCHY = 1,
        NO_INDENTATION_REQUIRED   = 2
    }

    enum TemplateType
    {
        Blank,
        Standard,
        Recurring
    }

} // namespace HFMJournalGUI
