using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace JaldeTec.Forms
{
    // add row drag-drop function for
    // - any 1 DataGridView
    public class GridRowDragDropper
    {
        // handling the request of drag drop row checking
        public delegate bool CheckDragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex);
        public event CheckDragDropGridRow OnCheckDragDropGridRow;

        // handling the request of drag drop row
        public delegate bool DragDropGridRow(DataGridView i_grid, int i_oldIndex, int i_newIndex);
        public event DragDropGridRow OnDragDropGridRow;

        private DataGridView m_dragFromGrid;
        private Rectangle m_dragBoxFromMouseDown;
        private int m_startRowIndex;
        private int m_targetRowIndex;

        private static Point s_point;

        public GridRowDragDropper()
        {
        }

        public void RegisterGrid(DataGridView grid)
        {
            // Outside an STA thread no handlers are added, so the grid silently gets no drag
            // support.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                // STA is required by drag-drop
                grid.AllowDrop = true;
                grid.MouseMove += grid_MouseMove;
                grid.MouseDown += grid_MouseDown;
                grid.DragOver += grid_DragOver;
                grid.DragDrop += grid_DragDrop;
            }
        }

        private static Point getStaticPoint(int x, int y)
        {
            // The returned Point is a copy of the shared static field, so callers never see later
            // writes.
            s_point.X = x;
            s_point.Y = y;
            return s_point;
        }

        // grid MouseMove event - start the dragging if left-mouse-drag
        private void grid_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Only the grid last pressed in may start a drag; the field is shared by every
            // registered grid.
            if (grid != m_dragFromGrid)
            {
                return;
            }
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                    m_dragBoxFromMouseDown != Rectangle.Empty &&
                    !m_dragBoxFromMouseDown.Contains(e.X, e.Y) && // still moved outside the dragging box
                    m_startRowIndex < grid.Rows.Count // moved/started on a row
            )
            {
                // DoDragDrop blocks until the drop ends, and the row itself is the drag data that
                // grid_DragDrop reads back.
                grid.DoDragDrop(grid.Rows[m_startRowIndex], DragDropEffects.Move);
            }
        }

        // grid MouseDown event - remember the mouse-down start point
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            m_dragFromGrid = grid;
            m_startRowIndex = grid.HitTest(e.X, e.Y).RowIndex;
            if (m_startRowIndex != -1)
            {
                // a valid point -> mouse is on a row
                Size dragSize = SystemInformation.DragSize;
                // The box is centered on the press point, so the drag only starts once the mouse
                // leaves SystemInformation.DragSize around it; a plain click never starts a drag.
                m_dragBoxFromMouseDown = new Rectangle(getStaticPoint(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
            {
                // mouse is not on any row
                m_dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        // grid DragOver event - allow move only
        private void grid_DragOver(object sender, DragEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Drops from any other grid or source are refused.
            if (grid != m_dragFromGrid)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // dest grid.. use new clientpoint
            Point clientPoint = grid.PointToClient(getStaticPoint(e.X, e.Y));

            // DragEventArgs gives screen coordinates, unlike the mouse events, so the point is
            // converted first.
            m_targetRowIndex = grid.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (m_targetRowIndex < 0 || m_targetRowIndex >= grid.Rows.Count)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // The caller may veto a move; a veto shows the no-drop cursor and stops the drop.
            if (OnCheckDragDropGridRow != null && !OnCheckDragDropGridRow(grid, m_startRowIndex, m_targetRowIndex))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = DragDropEffects.Move;
        }

        // grid DragDrop event - reorder the row
        private void grid_DragDrop(object sender, DragEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid != m_dragFromGrid)
            {
                return;
            }

            // done dragging
            m_dragFromGrid = null;

            // new client point
            Point clientPoint = grid.PointToClient(getStaticPoint(e.X, e.Y));

            m_targetRowIndex = grid.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            if (m_startRowIndex >= 0 && m_targetRowIndex >= 0 && m_startRowIndex!=m_targetRowIndex &&
                    e.Effect == DragDropEffects.Move)
            {
                bool swapped = false;
                // When the caller handles the drop, its return value alone decides whether
                // selection is reset.
                if (OnDragDropGridRow != null)
                {
                    // caller wants to do their own reordering on the grid
                    swapped = OnDragDropGridRow(grid, m_startRowIndex, m_targetRowIndex);
                }
                else
                {
                    // generic handler
                    DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                    grid.Rows.RemoveAt(m_startRowIndex);
                    // RemoveAt runs first, so the target index is taken in the list without the
                    // moved row; dragging row 2 onto row 5 removes it and inserts it at 5, so it
                    // lands just below the row that was at 5. The uncommitted new row stays last, so
                    // a row dropped on it goes just above it.
                    if (grid.NewRowIndex >= 0 && m_targetRowIndex > grid.NewRowIndex)
                        m_targetRowIndex = grid.NewRowIndex;
                    grid.Rows.Insert(m_targetRowIndex, rowToMove);
                    swapped = true;
                }
                if ( swapped )
                {
                    // reset the current selection cell
                    grid.ClearSelection();
                    // Setting CurrentCell to null before the loop makes the new current cell below
                    // count as a fresh move, so the grid scrolls to show it.
                    grid.CurrentCell = null;

                    //to fix bug with multiline rows so active row is shown
                    for (int i = grid.SelectedRows.Count - 1; i >= 0; i--)
                    {
                        grid.SelectedRows[i].Selected = false;
                    }
                    // Cells[0] assumes the grid has at least one column; the moved row becomes the
                    // current one.
                    grid.CurrentCell = grid.Rows[m_targetRowIndex].Cells[0];
                }
            }
        }
    }
}
