/*
 * Declares the kinds of connection tree node and an internal record holding an opening, an MDX
 * expression and a caption.
 */
using System.Diagnostics.CodeAnalysis;
namespace SmartQuery
{
    public enum ConnectionNodeType
    {
        ROOT_NODE, DATASOURCE_NODE, CATALOG_NODE, CUBE_NODE, DUMMY_NODE
    }

    internal struct DtsDescriptor
    {
        public string opening;
        public string exprMDX;
        public string caption;
    };
}
