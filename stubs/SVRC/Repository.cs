// Stand-in declarations of the add-in core's types that 002 (PritaLor) names and no part declares:
// the Options page interface the core drives (IExtnConfig) and the document repository interface
// with its folder member (IRepository1, FolderMember, REPOSITORY_ITEM_TYPE). Called members only.
namespace Oracle.SmartView.Interop.SVRC
{
    public partial interface IExtnConfig
    {
        void update_Registry_On_OK();
        bool SelectNext(bool fDown, bool fWrap);
    }

    public enum REPOSITORY_ITEM_TYPE { RIT_UNKNOWN, RIT_FOLDER, RIT_DOCUMENT }

    public partial struct FolderMember
    {
        public string strName, strID;
        public REPOSITORY_ITEM_TYPE nType;
    }

    public partial interface IRepository1
    {
        bool UpdateConfig();
        string GetRootFolderName();
        string ConnectSSO(string webServiceUrl, string cssToken, string folderName);
        string ConnectUsrPwd(string webServiceUrl, string userName, string password, string folderName);
        FolderMember[] GetNodes(ref FolderMember pFolderMbr);
        FolderMember[] AddItems(string parentID);
        string AddItem(string documentName, string parentID, string filePath, out bool fAlreadyExists);
        void DelItem(string fileID);
        bool Rename(string folderID, string newName);
        void GetItem(ref FolderMember pFolderMbr, string destinationPath);
        void UpdateItem(string documentName, string filePath);
        string AddFolder(string folderName, string parentFolderID);
    }
}
