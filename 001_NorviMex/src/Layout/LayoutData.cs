/*
 * Read-only value holding a layout measurement: the visible child count, the size of one cell, and
 * the row and column counts, all set only by the constructor.
 */
using Xamarin.Forms;

namespace NorviMex.Layout
{
    struct LayoutData
    {
        public int VisibleChildCount { get; private set; }

        public Size CellSize { get; private set; }

        public int Rows { get; private set; }

        public int Columns { get; private set; }

        public LayoutData(int visibleChildCount, Size cellSize, int rows, int columns)
        {
            VisibleChildCount = visibleChildCount;
            CellSize = cellSize;
            Rows = rows;
            Columns = columns;
        }
    }
}
