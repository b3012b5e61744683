/*
 * Shows cells of a DataGridView column as images from an ImageList instead of combo box text, with
 * each value's position in Items choosing its image. The column keeps an ImageComboBoxCell as its
 * template and forwards ImageList, Items and display properties to it. The grid clones that
 * template for each cell, and Clone carries the ImageList reference across. On paint, a cell draws
 * the base combo cell without text, then centres the matching image. On edit, the grid creates an
 * ImageComboBoxControl, which gets the cell value and ImageList, draws its items the same way and
 * marks the cell dirty when the selection changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace SellaVia.Windows
{
    public class ImageComboBoxColumn : DataGridViewColumn
    {
        public ImageComboBoxColumn()
        {
            // Every proxy below reads the template through an "as" cast, so the template must stay
            // an ImageComboBoxCell or those accessors throw NullReferenceException.
            this.CellTemplate = new ImageComboBoxCell();
            this.DefaultCellStyle.Padding = new Padding(0, 0, 0, 0);
        }

        // alias to help with developer understanding.
        public ImageList ImageList
        {
            // Setting this changes only the template; cells already cloned from it keep the list
            // they were cloned with.
            get { return this.ImageCellTemplate.ImageList; }
            set { this.ImageCellTemplate.ImageList = value; }
        }

        // alias to help with developer understanding.
        public DataGridViewComboBoxCell.ObjectCollection Items
        {
            // The item at position n is drawn with image n of the ImageList, in the cell and in
            // the drop-down.
            get { return (this.CellTemplate as ImageComboBoxCell).Items; }
        }

        private ImageComboBoxCell ImageCellTemplate
        {
            get { return this.CellTemplate as ImageComboBoxCell; }
        }

        #region DataGridViewComboBoxColumn proxies
        [Category("Appearance")]
        public DataGridViewComboBoxDisplayStyle DisplayStyle
        {
            get { return (this.CellTemplate as ImageComboBoxCell).DisplayStyle; }
            set { (this.CellTemplate as ImageComboBoxCell).DisplayStyle = value; }
        }

        [Category("Appearance")]
        public bool DisplayStyleForCurrentCellOnly
        {
            get { return (this.CellTemplate as ImageComboBoxCell).DisplayStyleForCurrentCellOnly; }
            set { (this.CellTemplate as ImageComboBoxCell).DisplayStyleForCurrentCellOnly = value; }
        }

        [Category("Appearance")]
        public FlatStyle FlatStyle
        {
            get { return (this.CellTemplate as ImageComboBoxCell).FlatStyle; }
            set { (this.CellTemplate as ImageComboBoxCell).FlatStyle = value; }
        }

        #endregion

        public override object Clone()
        {
            return base.Clone();
        }
    }

    public class ImageComboBoxCell : DataGridViewComboBoxCell
    {
        private ImageList imgs = null;

        public ImageComboBoxCell()
        {
            // With no drop-down button drawn in idle cells, only the image shows.
            this.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        public override Type EditType
        {
            // The grid creates an instance of this type when the cell enters edit mode.
            get { return typeof(ImageComboBoxControl); }
        }

        public ImageList ImageList
        {
            get { return imgs; }
            set { imgs = value; }
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // The grid builds EditingControl from EditType, so this cast yields an
            // ImageComboBoxControl.
            ImageComboBoxControl ctl = this.DataGridView.EditingControl as ImageComboBoxControl;
            // Selecting the value raises SelectedIndexChanged, which sets the control's
            // valueChanged flag.
            ctl.SelectedItem = this.Value;
            ctl.ImageList = imgs;
        }

        public override object Clone()
        {
            // The base clone copies the combo box settings such as Items, but not this class's
            // private imgs field, so the ImageList is copied here.
            ImageComboBoxCell c = base.Clone() as ImageComboBoxCell;
            c.ImageList = this.ImageList;

            return c;
        }

        #region Private
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            DataGridViewPaintParts noText = paintParts;
            // Clearing these flags keeps the base from drawing the value text and error icon,
            // while it still paints background, border and selection.
            noText &= ~(DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, noText);

            if (imgs != null && this.GetValue(rowIndex) != null)
            {
                // For example, with Items {"A","B","C"} and value "B", id is 1 and image 1 is
                // drawn; a value not in Items gives -1, and nothing is drawn.
                int id = Items.IndexOf(this.GetValue(rowIndex));
                if (id < 0 || id >= imgs.Images.Count)
                    return;
                Image img = imgs.Images[id];
                // Centres the image in the cell: a cell at X 10 that is 100 wide with a 16-pixel
                // image gives 10 + 84 / 2 = 52.
                Point offset = new Point(
                    (int)(cellBounds.Location.X + (cellBounds.Width - img.Width) / 2.0f),
                    (int)(cellBounds.Location.Y + (cellBounds.Height - img.Height) / 2.0f)
                    );
                // The container keeps the clip set below from carrying over to later painting on
                // this Graphics; EndContainer restores the earlier state.
                System.Drawing.Drawing2D.GraphicsContainer gcontainer = graphics.BeginContainer();

                graphics.SetClip(cellBounds);
                this.ImageList.Draw(graphics, offset.X, offset.Y, id);
                graphics.EndContainer(gcontainer);
            }
        }

        private ImageComboBoxColumn OwningImageComboBoxColumn
        {
            get { return this.OwningColumn as ImageComboBoxColumn; }
        }
        #endregion
    }

    public class ImageComboBoxControl : ComboBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private int rowIndex;
        private bool valueChanged = false;
        private ImageList imgs = null;

        #region constructor
        public ImageComboBoxControl()
        {
            // DropDownList allows picking only from Items, and OwnerDrawFixed routes every item
            // through OnDrawItem at one fixed height.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }
        #endregion

        public ImageList ImageList
        {
            get { return imgs; }
            set
            {
                imgs = value;
                if (imgs != null)
                    ItemHeight = imgs.ImageSize.Height + 4;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Draws the selection highlight first, so the image or text sits on top of it.
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Index is -1 when the edit area is drawn with nothing selected; then only the
            // background and focus rectangle are drawn.
            if (e.Index >= 0)
            {
                if (imgs != null && e.Index < imgs.Images.Count)
                {
                    Image img = imgs.Images[e.Index];

                    Point offset = new Point(
                        (int)(e.Bounds.Left + (e.Bounds.Width - img.Width) / 2.0f),
                        (int)(e.Bounds.Top + (e.Bounds.Height - img.Height) / 2.0f)
                        );
                    this.ImageList.Draw(e.Graphics, offset.X, offset.Y, e.Index);
                }
                else
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left, e.Bounds.Top);
            }

            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // Keeps the list as wide as the control and the cell it covers.
            this.DropDownWidth = this.Width;
            base.OnDropDown(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // The grid reads this flag through EditingControlValueChanged.
            valueChanged = true;
            // Marking the cell dirty tells the grid there is a value to commit when editing ends.
            // Mono hands a new control its grid only after the cell has set its first item.
            this.EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            base.OnSelectedIndexChanged(e);
        }


        #region IDataGridViewEditingControl Members

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // Empty if nothing is selected, as in a cell with no value.
                return Convert.ToString(this.SelectedItem);
            }
            set
            {
                this.SelectedItem = value;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Modifier bits are masked off, so Shift+Up counts as Up as well.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    // Paging, Home/End and arrow keys stay in the combo box to move through the
                    // list instead of moving the grid's current cell.
                    return true;
                default:
                    // All other keys go to the grid, which then handles Tab, Enter and Escape.
                    return false;
            }
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return this.EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            // No preparation needs to be done.
        }

        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                // Changing the selection never makes the grid move or resize the control.
                return false;
            }
        }
        #endregion
    }
}
