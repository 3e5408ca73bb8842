using System.Windows.Forms;
using System.Drawing;
using SmartQuery;

namespace SmartQuery
{
    interface INodeRenderingHelper
    {
        /// <summary>
        /// Returns the Node Color Base on Layout         
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        ThemeLayout GetColorLayout(object node);

        /// <summary>
        /// Determines If Node is a FullRowNode
        /// FullRowNode : is a Row With only one Member (its Color is different)
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        bool IsFullRowNode(object node);
    }
}
