/*
 * Holds repository dialog view mode and saved desktop bounds for two dialogs.
 */
using System.Drawing;

namespace SmartQuery
{
    public class ConfigurationInfo
    {
        public bool RepositoryDialogTreeView = false;
        public Rectangle RepositoryDialogDesktopBounds;
        public Rectangle CustMbrDialogDesktopBounds;
    }
}
