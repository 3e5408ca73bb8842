/*
 * An abstract tree node base that stores its owning UserControlDimProperties, plus ThemeLayout,
 * the six-colour set the painters draw with.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartQuery
{
    public abstract class TreeNodeSimple : TreeNode
    {
        protected UserControlDimProperties _parent;
        /// <summary>
        /// Static, so one context menu is shared by every node of every subclass.
        /// </summary>
        protected static ContextMenuEx _menu;
        public TreeNodeSimple(String text, UserControlDimProperties parent)
            : base(text)
        {
            _parent = parent;
        }
    }

    /// <summary>
    /// The field order matches the constructor arguments used for CustomPainter's theme rows.
    /// </summary>
    public struct ThemeLayout
    {
        public Color Background;
        public Color Glow;
        public Color Shine;
        public Color InnerBorder;
        public Color OuterBorder;
        public Color Text;

    public ThemeLayout(Color back, Color glow, Color shine, Color innerBorder, Color outerBorder, Color text)
        {
            Background = back;
            Glow = glow;
            Shine = shine;
            InnerBorder = innerBorder;
            OuterBorder = outerBorder;
            Text = text;
        }
    }
}
