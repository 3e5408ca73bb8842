/*
 * Supplies a subtree to the Smart View connection panel through the ISVConnectionSubtree COM
 * interface, listing either a source's catalogs or its cube and offering one ad hoc action on leaf
 * nodes. Catalog nodes use their own names as IDs, while child nodes get newly generated GUID
 * strings recorded in _items with their display name and parent. IsLeafNode, GetNodeName,
 * GetActions and GetNodeIcon tell the two kinds apart by whether the ID parses as a GUID. OnAction
 * looks the GUID up in _items and passes its parent and name to the ConnectionContext.
 */
using System;
using System.Collections.Generic;
using SVUtilities;
using Oracle.SmartView.Interop.SVRC;
using System.Drawing;
using stdole;
using System.Runtime.InteropServices;

namespace SmartQuery
{
    /// <summary>
    /// Display name and parent node ID for one generated GUID node.
    /// </summary>
    struct ConnTreeItemDescriptor
    {
        #region Public Members
        public String Name;
        public String Parent;
        #endregion

        #region Constructors
        public ConnTreeItemDescriptor
        (
            String name,
            String parent
        )
        {
            Name = name;
            Parent = parent;
        }
        #endregion
    }

    [ComSourceInterfaces(typeof(_ISVConnectionSubtreeEvents))]
    [ClassInterface(ClassInterfaceType.None)]
    internal class SmartViewConnectionTree : ISVConnectionSubtree
    {
        #region Private Members
        private Dictionary<String, ConnTreeItemDescriptor> _items;
        private String _connectionContext;
        private ConnectionContext _source;
        /// <summary>
        /// Shared by all instances and built once, on the first GetActions call for a GUID node.
        /// </summary>
        private static ActionHookDescriptor[] _actionHooks;
        /// <summary>
        /// Passed by ref to RibbonHandler.GetImage on each icon request.
        /// </summary>
        private static Bitmap _bmpIconCatalog;
        private static Bitmap _bmpIconCube;
        private static Bitmap _bmpIconActionAdhoc;
        #endregion

        #region Constructors
        public SmartViewConnectionTree(String context, ConnectionContext source)
        {
            _connectionContext = context;
            _source = source;
        }

        public SmartViewConnectionTree()
            : this(null, null)
        {

        }


        #endregion

        #region ISVConnectionSubtreeEvents
        public void Fire_OnUpdateNode(string sNodeGUID, bool bRefreshSubnodes)
        {
            //Not Necessary since we never add/delete nodes
        }

        public void Fire_OnAddNode(string sNewNodeGUID, string sParentNodeGUID)
        {
        }

        public void Fire_OnDeleteNode(string sNodeGUID)
        {
            //Not Necessary since we never add/delete nodes
        }

        public void Fire_SelectNode(String sNodeGUID)
        {
        }

        #endregion

        #region ISVConnectionSubtree
        public ActionHookDescriptor[] GetActions(String nodeGUID)
        {
            // A non-GUID ID makes new Guid throw, and the catch then returns null, so only GUID
            // nodes get actions.
            try
            {
                //We do not want tvActions on non-leaf nodes
                Guid actionGuid = new Guid(nodeGUID);

                if (_actionHooks == null)
                    _actionHooks = new ActionHookDescriptor[]
                {
                    new ActionHookDescriptor() {bAddToMRU = -1, bAlwaysVisible = (short)1, bDefaultActon = (short)1, 
                        sCaption = "Ad hoc analysis", sActionID = "D2969BD1-4763-4072-A120-F4AB4D5033C2", 
                        pIcon = RibbonHandler.GetImage(ref _bmpIconActionAdhoc, "SmartQuery.adhoc.png")}
                };

                return _actionHooks;
            }
            catch (Exception)
            {
                //Ignore any exceptions here, we do not want a pesky MessageBox poping
                //up every time a refresh in the tree pane is done
            }
            return null;
        }

        public void OnAction(String nodeGUID, String actionID)
        {
            // Same action ID as in GetActions. The node must be a GUID that GetNodeChildren
            // recorded in _items.
            if ("D2969BD1-4763-4072-A120-F4AB4D5033C2" == actionID)
            {
                _source.InsertSmartviewContext(_items[nodeGUID].Parent, _items[nodeGUID].Name);
            }
        }

        public String[] GetNodeChildren(String nodeGUID, out Boolean bSort)
        {
            bSort = false;
            

            //might be the first time this method is 
            //called so we need to initialize here if necessary
            if (_items == null)
            {
                _items = new Dictionary<string, ConnTreeItemDescriptor>();
            }

            //Doing a connection
            if (String.IsNullOrEmpty(_source.Cube))
            {
                //Doing the catalogs level
                if (String.IsNullOrEmpty(nodeGUID))
                {
                    // At the top level the catalog names themselves become node IDs, which makes
                    // them non-leaf nodes.
                    return _source.Catalogs;
                }
                else
                {
                    // Expanding a catalog yields one generated GUID child per element of aux,
                    // currently one, whose parent is the catalog name.
                    String[] aux = {""};
                    List<String> subals = new List<string>(aux.Length);

                    foreach (String s in aux)
                    {
                        String guid = Guid.NewGuid().ToString();

                        subals.Add(guid);
                        _items.Add(guid, new ConnTreeItemDescriptor(s, nodeGUID));
                    }

                    return subals.ToArray();
                }
            }
            else
            {
                // With a cube set, any expansion returns a single new GUID leaf named after the
                // cube. Every call adds a fresh entry, and earlier IDs stay in _items.
                String guid = Guid.NewGuid().ToString();
                
                _items.Add(guid, new ConnTreeItemDescriptor(_source.Cube, nodeGUID));
                return new String[]{guid};
            }
        }

        public Boolean IsLeafNode(String nodeGUID)
        {
            Boolean isLeaf = true;

            try
            {
                // Parsing is the only test: an ID in GUID format is a leaf, anything else is not.
                new Guid(nodeGUID);
            }
            catch (Exception)
            {
                isLeaf = false;
            }
            return isLeaf;
        }

        public String GetNodeParent(String nodeGUID)
        {
            try
            {
                // Unknown IDs such as catalog names throw KeyNotFoundException here and get an
                // empty parent.
                return _items[nodeGUID].Parent;
            }
            catch (Exception)
            {
                //Connection Nodes have no parent
            }
            return String.Empty;
        }

        public String GetNodeName(String nodeGUID)
        {
            try
            {
                // Catalog names fail the parse and are returned unchanged as their own display
                // text.
                Guid guid = new Guid(nodeGUID);
                return _items[nodeGUID].Name;
            }
            catch (Exception)
            {
            }
        
            return nodeGUID;
        }

        public String GetNodeTooltip(String nodeGUID)
        {
            return String.Empty;
        }

        public IPictureDisp GetNodeIcon(String nodeGUID)
        {
            // Leaf GUID nodes get the cube icon, and catalog nodes get the catalog icon.
            if (IsLeafNode(nodeGUID))
            {
                //return default icon
                return RibbonHandler.GetImage(ref _bmpIconCube, "SmartQuery.cube.bmp");
            }
            else
            {
                //return default icon
                return RibbonHandler.GetImage(ref _bmpIconCatalog, "SmartQuery.catalog.png");
            }
        }

        public NodeID4MRU GetMRUNodeID(String nodeGUID)
        {
            return NodeID4MRU.MRU_NoTVIMPL;
        }
        #endregion
    }
}
