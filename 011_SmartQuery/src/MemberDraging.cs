/*
 * Defines value structs that bind relational and logical operators to their UI text, plus a
 * disposable that shows the wait cursor for the span of a using block.
 */
using System;
using System.Windows.Forms;
using SVUtilities;
using SVRCLib;

namespace SmartQuery
{
    internal struct LOG_OP_UI
    {
        public LogicalOperator oper;
        public string text;

        public LOG_OP_UI(LogicalOperator op, string text)
        {
            oper = op;
            this.text = text;
        }
    }

    internal struct REL_OP_UI
    {
        public RelationalOperator oper;
        public string text;
        public string shortText;
        public string queryMDX;

        public REL_OP_UI(RelationalOperator op, string text, string shortTxt, string mdx)    
        {
            oper = op;
            this.text = text;
            this.shortText = shortTxt;
            this.queryMDX = mdx ;
        }
    }

    /// <summary>
    /// Cursor with hourglass 
    /// </summary>
    internal class StWaitCursor : IDisposable
    {
        public StWaitCursor()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Dispose sets the Default cursor rather than the one active before construction, so
        /// nested uses end with the default arrow once the inner one is disposed.
        /// </summary>
        public void Dispose()
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
    }
}
