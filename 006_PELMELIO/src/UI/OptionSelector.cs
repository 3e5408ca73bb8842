namespace PELMELIO.UI
{
    /// <summary>
    /// Where a compound view's views go: each on a new sheet or all on the same one.
    /// </summary>
    public class OptionSelector
    {
        public enum SelectedOption
        {
            None,
            NewSheet,
            SameSheet
        }
    }
}
