namespace PritaLor
{
    /// <summary>
    /// The user home's dashboard: UserHomeHelper hands it the structure definition the provider
    /// returned for the user's connection. Nothing in this assembly reads that structure, so none
    /// is kept.
    /// </summary>
    public class DashBoard
    {
        public static readonly DashBoard instance = new DashBoard();

        public void SetConnectionInfo(string structureXml)
        {
        }
    }
}
