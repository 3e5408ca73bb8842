namespace PELMELIO.UI
{
    /// <summary>
    /// One entry of the view designer's edit log.
    /// </summary>
    public class ViewEditorActionLog
    {
    }
}
