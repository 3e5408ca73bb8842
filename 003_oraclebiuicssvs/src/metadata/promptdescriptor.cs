using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.prompt;

namespace oracle.bi.ui.cs.svs.metadata
{
    /// <summary>
    /// Thin pass-through over a PromptDefn. No getter checks for null, so the PromptDefn passed to
    /// the constructor must be non-null before any getter is called.
    /// </summary>
    public class PromptDescriptor : IPromptDescriptor
    {
        protected PromptDefn promptDefn = null;

        public PromptDescriptor(PromptDefn cMd)
        {
            promptDefn = cMd;
        }

        public PromptDefn GetPromptDefn()
        {
            return promptDefn;
        }

        // Identifies the column for which the prompt was defined.
        public string GetColumnID()
        {
            return promptDefn.ColumnID;
        }

        // Specification for what to display among multiple available prompts.
        public Caption GetDescription()
        {
            return promptDefn.Description;
        }

        // Insert row break in presentation layout.
        public bool GetInsertRowBreak()
        {
            return promptDefn.InsertRowBreak;
        }

        // Specification for what to display among multiple available prompts.
        public Caption GetLabel()
        {
            return promptDefn.Label;
        }

        // Indicates if the prompt is required
        public bool IsRequired()
        {
            return promptDefn.Required;
        }

        /// <summary>
        /// Returns the stored subject area string unchanged, null included.
        /// </summary>
        public string GetSubjectArea()
        {
            return promptDefn.SubjectArea;
        }
    }
}
