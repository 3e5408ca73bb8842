// Stand-in for the Office object model (Word and PowerPoint application events) for this build:
// the window double-click events the add-ins subscribe to, raised by DoubleClick on the stand-in
// applications, and PowerPoint's shape and table cell selection they read.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);

    public partial interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
    }

    public partial interface Application : ApplicationEvents4_Event
    {
    }

    public partial class ApplicationClass
    {
        public event ApplicationEvents4_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;

        /// <summary>Selects the target (when given) and raises WindowBeforeDoubleClick with the selection, as a double-click does; returns the Cancel flag.</summary>
        public bool DoubleClick(Range target = null)
        {
            if (target != null)
                target.Select();
            bool cancel = false;
            if (WindowBeforeDoubleClick != null && Selection != null)
                WindowBeforeDoubleClick(Selection, ref cancel);
            return cancel;
        }
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_WindowBeforeDoubleClickEventHandler(Selection Sel, ref bool Cancel);

    public partial interface EApplication_Event
    {
        event EApplication_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;
    }

    public partial interface Application : EApplication_Event
    {
    }

    public partial interface Selection
    {
        ShapeRange ShapeRange { get; }
    }

    public partial interface ShapeRange
    {
        Shape this[object Index] { get; }
    }

    public partial interface Shape
    {
        MsoTriState HasTable { get; }
    }

    public partial interface Cell
    {
        bool Selected { get; }
        void Select();
    }

    public partial class ApplicationClass
    {
        public event EApplication_WindowBeforeDoubleClickEventHandler WindowBeforeDoubleClick;

        /// <summary>Selects the shape (and the table cell, when given) and raises WindowBeforeDoubleClick with the window's selection; returns the Cancel flag.</summary>
        public bool DoubleClick(Shape shape, Cell cell = null)
        {
            shape.Select();
            if (cell != null)
                cell.Select();
            bool cancel = false;
            if (WindowBeforeDoubleClick != null && ActiveWindow != null)
                WindowBeforeDoubleClick(ActiveWindow.Selection, ref cancel);
            return cancel;
        }
    }

    public partial class DocumentWindowClass
    {
        internal readonly List<ShapeClass> selectedShapes = new List<ShapeClass>();

        /// <summary>The selected shapes of the slide shown.</summary>
        public ShapeRange ShapeRange
        {
            get
            {
                SlideClass shown = Slide as SlideClass;
                List<ShapeClass> shapes = selectedShapes.Where(s => s.Parent == shown).ToList();
                return new ShapeRangeClass(shown == null ? null : (ShapesClass)shown.Shapes, shapes);
            }
        }
    }

    public partial class ShapeRangeClass
    {
        public Shape this[object Index]
        {
            get { return Index is string ? items.First(s => s.Name == (string)Index) : items[Convert.ToInt32(Index) - 1]; }
        }
    }

    public partial class ShapeClass
    {
        public MsoTriState HasTable { get { return table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse; } }

        /// <summary>Adds the shape to its window's selection (in place of the selection when Replace).</summary>
        private void AddToSelection(MsoTriState replace)
        {
            SlideClass slide = parent as SlideClass;
            if (slide == null)
                return;
            List<ShapeClass> selected = slide.presentation.window.selectedShapes;
            if (replace != MsoTriState.msoFalse)
                selected.Clear();
            if (!selected.Contains(this))
                selected.Add(this);
        }
    }

    public partial class TableClass
    {
        internal CellClass selectedCell;
        internal ShapeClass Shape { get { return shape; } }
    }

    public partial class CellClass
    {
        public bool Selected { get { return table.selectedCell == this; } }

        /// <summary>Selects the cell and the table shape that holds it.</summary>
        public void Select()
        {
            table.Shape.Select();
            table.selectedCell = this;
        }
    }
}
