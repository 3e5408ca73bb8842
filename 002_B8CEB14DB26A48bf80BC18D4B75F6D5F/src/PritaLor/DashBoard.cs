using System.Xml;

namespace PritaLor
{
    /// <summary>
    /// The user home's dashboard: keeps the structure definition the provider returned for the
    /// user's connection.
    /// </summary>
    public class DashBoard
    {
        public static readonly DashBoard instance = new DashBoard();

        public XmlDocument Structure { get; private set; }

        public void SetConnectionInfo(string structureXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(structureXml);
            Structure = doc;
        }
    }
}
