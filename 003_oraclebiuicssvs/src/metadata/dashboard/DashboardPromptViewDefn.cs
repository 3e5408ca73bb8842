/*
 * Describes a dashboard prompt view: a caption, a path, an embedded PromptViewDefn and an optional
 * scope taken from PromptCollectionDefn. The four fields cross the AMF stream in the order
 * caption, path, promptViewDefn, scope, followed by the DashboardViewDefn part, and both methods
 * must keep that order.
 */
using System;

namespace oracle.bi.ui.cs.svs.metadata.dashboard
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.prompt;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DashboardPromptViewDefn : DashboardViewDefn
    {
        private string caption;
        private string path;
        private oracle.bi.ui.cs.svs.metadata.prompt.PromptViewDefn promptViewDefn;
        /// <summary>
        /// Nullable, so the scope can be left unset; the enum belongs to PromptCollectionDefn, not
        /// to this class.
        /// </summary>
        private System.Nullable<oracle.bi.ui.cs.svs.metadata.prompt.PromptCollectionDefn__Scope> scope;

        public string Caption
        {
            get { return caption; }
            set { this.caption = value; }
        }

        public string Path
        {
            get { return path; }
            set { this.path = value; }
        }

        public oracle.bi.ui.cs.svs.metadata.prompt.PromptViewDefn PromptViewDefn
        {
            get { return promptViewDefn; }
            set { this.promptViewDefn = value; }
        }

        public System.Nullable<oracle.bi.ui.cs.svs.metadata.prompt.PromptCollectionDefn__Scope> Scope
        {
            get { return scope; }
            set { this.scope = value; }
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            caption = (string)CSSerializer.ReadObject(input);
            path = (string)CSSerializer.ReadObject(input);
            // The nested prompt definition is read as a whole object; a value of another type
            // makes the cast throw InvalidCastException, and a null leaves the field null.
            promptViewDefn = (PromptViewDefn)CSSerializer.ReadObject(input);
            // Unboxing covers both cases: a null becomes an empty Scope, and a boxed
            // PromptCollectionDefn__Scope becomes its value.
            scope = (System.Nullable<oracle.bi.ui.cs.svs.metadata.prompt.PromptCollectionDefn__Scope>)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, caption);
            CSSerializer.WriteObject(output, path);
            CSSerializer.WriteObject(output, promptViewDefn);
            CSSerializer.WriteObject(output, scope);
            base.WriteExternal(output);
        }

        static DashboardPromptViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.dashboard.DashboardPromptViewDefn", "oracle.bi.ui.cs.svs.metadata.dashboard.DashboardPromptViewDefn");
        }
    }
}
