using System.Windows.Forms;

namespace SmartQuery
{
    /// <summary>
    /// Base of the controls that show one filter condition and take a value for it.
    /// </summary>
    public abstract class BasicFilterSelector : UserControl
    {
        public abstract FilterNodeDataSelection Node { get; set; }

        public abstract bool GroupStart { set; }

        protected abstract void ValueEntryStart(object[] arrPossibleValues);
    }
}
