/*
 * A DataGridView that visually merges vertically adjacent cells holding the same non-empty value,
 * in the columns named in MergeColumnNames. The merged value is drawn as an image loaded from the
 * file path the cell holds. OnCellPainting passes each data cell to PaintCell, which measures the
 * run of equal values above and below the cell and fills the cell. PaintCell then asks PaintImage
 * to draw the part of the image that falls in this cell, and draws grid lines so only the run's
 * last row gets a bottom border. Each row of a run paints its own slice, using the run's row
 * counts to find where the run begins.
 */
namespace MitaVik.WinFormUI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.IO;
    using System.Windows.Forms;
    using Business;

    public class RowMergeView : DataGridView
    {
        /// <summary>
        /// Holds column Name values, not header texts; the setter replaces the list, and it is read
        /// on every cell paint.
        /// </summary>
        private List<string> _mergeColumnNames = new List<string>();
        private const int border = 210;

        public RowMergeView()
        {
            // Reduces flicker and repaints the whole control on resize, since a merged cell's
            // drawing depends on the rows around it.
            base.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Header cells have index -1 and keep the default painting. base.OnCellPainting
                // runs after PaintCell, so CellPainting subscribers see Handled already set for
                // merged cells. Any exception from painting, including one from loading an image,
                // is swallowed so the rest of the grid still paints.
                if ((e.RowIndex > -1) && (e.ColumnIndex > -1))
                {
                    this.PaintCell(e);
                }
                base.OnCellPainting(e);
            }
            catch
            {
            }
        }

        private void PaintCell(DataGridViewCellPaintingEventArgs cellPaintingArgs)
        {
            // Cells with no alignment get MiddleCenter, and this change is made on the style
            // object carried by the event.
            if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.NotSet)
            {
                cellPaintingArgs.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            using Brush gridBrush = new SolidBrush(this.GridColor);
            using SolidBrush backGroundBrush = new SolidBrush(cellPaintingArgs.CellStyle.BackColor);
            using SolidBrush contentBrush = new SolidBrush(cellPaintingArgs.CellStyle.ForeColor);
            int cellWidth;
            int upCount = 0;
            int downCount = 0;
            int totalCount = 0;
            // Cells in columns not listed fall through without Handled being set, so the grid
            // paints them normally.
            if (this.MergeColumnNames.Contains(this.Columns[cellPaintingArgs.ColumnIndex].Name) && (cellPaintingArgs.RowIndex != -1))
            {
                // 窗体呈现的列宽
                cellWidth = cellPaintingArgs.CellBounds.Width;

                using Pen gridLinePen = new Pen(gridBrush);

                // Null becomes empty. An empty value skips the run counting and leaves all counts
                // at 0; it is painted below as a blank cell with its bottom and right lines.
                string cellValue = cellPaintingArgs.Value == null ? string.Empty : cellPaintingArgs.Value.ToString().Trim( );
                // 如果单元格的值为空, 则直接进行重绘, 无其他操作
                if (!string.IsNullOrEmpty(cellValue))
                {
                    // 计算相同项的行数
                    for (int i = cellPaintingArgs.RowIndex; i < this.Rows.Count; i++)
                    {
                        // Walks down from the current row, counting it too, and stops at the first
                        // row with a different value. cellWidth keeps the narrowest width in the
                        // run so the image fits every row of it.
                        string value = (this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Value == null) ? string.Empty : (this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Value.ToString());
                        if (value.Equals(cellValue) == false)
                        {
                            break;
                        }
                        ++downCount;
                        if (cellPaintingArgs.RowIndex != i)
                        {
                            cellWidth = cellWidth < this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Size.Width ? cellWidth : this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Size.Width;
                        }
                    }
                    // Walks up the same way; the upCount - 1 rows above the current one belong to
                    // the run, which gives the run's top for drawing.
                    for (int i = cellPaintingArgs.RowIndex; i >= 0; i--)
                    {
                        string value = (this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Value == null) ? string.Empty : (this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Value.ToString());
                        if (value.Equals(cellValue) == false)
                        {
                            break;
                        }
                        ++upCount;
                        if (cellPaintingArgs.RowIndex != i)
                        {
                            cellWidth = cellWidth < this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Size.Width ? cellWidth : this.Rows[i].Cells[cellPaintingArgs.ColumnIndex].Size.Width;
                        }
                    }
                    // The current row is counted by both walks, hence the -1. If rows 2 to 5 match
                    // and row 3 is painted, downCount is 3, upCount is 2 and totalCount is 4.
                    totalCount = downCount + upCount - 1;
                    // 表格内相同项的计数小于2时, 进行默认的重绘
                    if (totalCount < 2)
                    {
                        // A value with no equal neighbour returns without setting Handled, so the
                        // grid draws it as ordinary text.
                        return;
                    }
                }
                // 执行重绘
                // 选中操作
                if (this.Rows[cellPaintingArgs.RowIndex].Selected)
                {
                    // A selected row is filled with the selection background instead of the normal
                    // one.
                    backGroundBrush.Color = cellPaintingArgs.CellStyle.SelectionBackColor;
                    contentBrush.Color = cellPaintingArgs.CellStyle.SelectionForeColor;
                }

                cellPaintingArgs.Graphics.FillRectangle(backGroundBrush, cellPaintingArgs.CellBounds);
                // PaintImage gets the run's narrowest width and both counts so it can place this
                // cell's slice of the shared image.
                this.PaintImage(cellPaintingArgs, cellWidth, upCount, downCount, totalCount);
                // Only the last row of a run (downCount 1) or an empty cell gets a bottom grid
                // line. Leaving out the lines inside a run makes it look like one tall cell.
                if ((downCount == 1) || (cellPaintingArgs.Value == null) || (cellPaintingArgs.Value.ToString() == string.Empty))
                {
                    cellPaintingArgs.Graphics.DrawLine(gridLinePen, cellPaintingArgs.CellBounds.Left, cellPaintingArgs.CellBounds.Bottom - 1, cellPaintingArgs.CellBounds.Right - 1, cellPaintingArgs.CellBounds.Bottom - 1);
                    totalCount = 0;
                }
                // Every custom-painted cell keeps its right line. Handled stops the grid from
                // drawing its own content and borders over this drawing.
                cellPaintingArgs.Graphics.DrawLine(gridLinePen, cellPaintingArgs.CellBounds.Right - 1, cellPaintingArgs.CellBounds.Top, cellPaintingArgs.CellBounds.Right - 1, cellPaintingArgs.CellBounds.Bottom);
                cellPaintingArgs.Handled = true;
            }
        }

        private void PaintItem(DataGridViewCellPaintingEventArgs cellPaintingArgs, int width, int upCount, int downCount, int totalCount)
        {
            // Draws the cell's text at a position set by its alignment, measured against the whole
            // run rather than the single cell. NotSet or any other unlisted alignment is drawn as
            // MiddleCenter. The (string) casts need Value to be a string; any other type throws.
            SolidBrush contentBrush = new SolidBrush(cellPaintingArgs.CellStyle.ForeColor);
            int contentHeight = (int)cellPaintingArgs.Graphics.MeasureString(cellPaintingArgs.Value.ToString(), cellPaintingArgs.CellStyle.Font).Height;
            int contentWidth = (int)cellPaintingArgs.Graphics.MeasureString(cellPaintingArgs.Value.ToString(), cellPaintingArgs.CellStyle.Font).Width;
            int height = cellPaintingArgs.CellBounds.Height;
            // 绘制位置不同, 绘制类型不同
            {
                #region Bottom Alignment
                // Bottom placements use Y + height*downCount, the bottom edge of the run's last
                // row. With height 20 and downCount 3, the text's bottom sits 60 pixels below this
                // cell's top.
                if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.BottomCenter)
                {
                    // BottomCenter
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + (width - contentWidth) / 2, cellPaintingArgs.CellBounds.Y + height * downCount - contentHeight);
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.BottomLeft)
                {
                    // BottomLeft
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X, cellPaintingArgs.CellBounds.Y + height * downCount - contentHeight);
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.BottomRight)
                {
                    // BottomRight
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + width - contentWidth, cellPaintingArgs.CellBounds.Y + height * downCount - contentHeight);
                    return;
                }
                #endregion
                #region Middle Alignment
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter)
                {
                    // MiddleCenter
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + (width - contentWidth) / 2, cellPaintingArgs.CellBounds.Y - height * (upCount - 1) + (height * totalCount - contentHeight) / 2);
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.MiddleLeft)
                {
                    // MiddleLeft
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X, cellPaintingArgs.CellBounds.Y - height * (upCount - 1) + (height * totalCount - contentHeight) / 2);
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight)
                {
                    // MiddleRight
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + width - contentWidth, cellPaintingArgs.CellBounds.Y - height * (upCount - 1) + (height * totalCount - contentHeight) / 2);
                    return;
                }
                #endregion
                #region Top Alignment
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.TopCenter)
                {
                    //TopCenter
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + (width - contentWidth) / 2, cellPaintingArgs.CellBounds.Y - height * (upCount - 1));
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.TopLeft)
                {
                    // TopLeft
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X, cellPaintingArgs.CellBounds.Y - height * (upCount - 1));
                    return;
                }
                else if (cellPaintingArgs.CellStyle.Alignment == DataGridViewContentAlignment.TopRight)
                {
                    // TopRight
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + width - contentWidth, cellPaintingArgs.CellBounds.Y - height * (upCount - 1));
                    return;
                }
                #endregion
                else
                {
                    //MiddleCenter
                    cellPaintingArgs.Graphics.DrawString((string)cellPaintingArgs.Value, cellPaintingArgs.CellStyle.Font, contentBrush, cellPaintingArgs.CellBounds.X + (width - contentWidth) / 2, cellPaintingArgs.CellBounds.Y - height * (upCount - 1) + (height * totalCount - contentHeight) / 2);
                }
            }
        }

        private void PaintImage(DataGridViewCellPaintingEventArgs cellPaintingArgs, int width, int upCount, int downCount, int totalCount)
        {
            // The value is read as an image file path; an empty value draws nothing.
            if ((cellPaintingArgs.Value == null) || (cellPaintingArgs.Value.ToString() == string.Empty))
            {
                return;
            }
            System.Drawing.Image image = null;
            try
            {
                // The Graphics origin is moved down one cell height for the drawing and moved back
                // in finally. The y values below subtract that height again, so the image's top
                // lands 5 or 10 pixels below the run's top.
                cellPaintingArgs.Graphics.TranslateTransform(0f, cellPaintingArgs.CellBounds.Height);
                // 图片高度
                int cellHeight = cellPaintingArgs.CellBounds.Height * totalCount;
                // 计划呈现的列宽
                int cellWidth = width;
                string content = cellPaintingArgs.Value.ToString();
                // A file name starting with NO_PHOTO_FILE_NAME is swapped for the file named
                // exactly NO_PHOTO_FILE_NAME in the same folder.
                if (Path.GetFileName(content).StartsWith(frmMain.NO_PHOTO_FILE_NAME))
                {
                    image = System.Drawing.Image.FromFile(Path.Combine(Path.GetDirectoryName(content), frmMain.NO_PHOTO_FILE_NAME));
                }
                else
                {
                    image = System.Drawing.Image.FromFile(cellPaintingArgs.Value.ToString());
                }

                // Images within 20 pixels of the run area on both axes are drawn at full size with
                // a 10-pixel inset. Larger ones are scaled by the larger of the two ratios against
                // the area less 12, and drawn with a 5-pixel inset. For a 400x300 image, width 100
                // and four 20-pixel rows, hRate is 400/88 and vRate 300/68, so the copy is 88x66.
                if ((image.Height > cellHeight - 20) || (image.Width > cellWidth - 20))
                {
                    double hRate = (image.Width * 1.0) / (cellWidth - 12);
                    double vRate = (image.Height * 1.0) / (cellHeight - 12);
                    double rate = (vRate > hRate) ? vRate : hRate;

                    using Bitmap bmp = BitmapHelper.HighQualityCopyImage(image, (int)(image.Width / rate), (int)(image.Height / rate));
                    int y1 = cellPaintingArgs.CellBounds.Y - cellPaintingArgs.CellBounds.Height * (upCount - 1) + 5 - cellPaintingArgs.CellBounds.Height;
                    // A negative y means the run's top lies above the surface's origin. The image
                    // is then drawn at y 0, with its top |y1| pixel rows left out of the source
                    // rectangle.
                    if (y1 < 0)
                    {
                        cellPaintingArgs.Graphics.DrawImage(bmp, cellPaintingArgs.CellBounds.X + 5, 0, new Rectangle(0, Math.Abs(y1), bmp.Width, bmp.Height), System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        cellPaintingArgs.Graphics.DrawImage(bmp, cellPaintingArgs.CellBounds.X + 5, cellPaintingArgs.CellBounds.Y - cellPaintingArgs.CellBounds.Height * (upCount - 1) + 5 - cellPaintingArgs.CellBounds.Height);
                    }
                }
                else
                {
                    int y1 = cellPaintingArgs.CellBounds.Y - cellPaintingArgs.CellBounds.Height * (upCount - 1) + 10 - cellPaintingArgs.CellBounds.Height;
                    if (y1 < 0)
                    {
                        cellPaintingArgs.Graphics.DrawImage(image, cellPaintingArgs.CellBounds.X + 10, 0, new Rectangle(0, Math.Abs(y1), image.Width, image.Height), System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        cellPaintingArgs.Graphics.DrawImage(image, cellPaintingArgs.CellBounds.X + 10, cellPaintingArgs.CellBounds.Y - cellPaintingArgs.CellBounds.Height * (upCount - 1) + 10 - cellPaintingArgs.CellBounds.Height);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The loaded image is disposed whether drawing succeeds or not, which also
                // releases the file Image.FromFile holds open. The transform is undone so later
                // cells are not shifted.
                if (image != null)
                {
                    image.Dispose();
                }
                cellPaintingArgs.Graphics.TranslateTransform(0f, -cellPaintingArgs.CellBounds.Height);
            }
        }

        /// <summary>
        /// The designer edits this list with a string collection editor and serializes its items
        /// into the form.
        /// </summary>
        [Category("单元格合并"), Description("设置或获取合并列的集合"), Browsable(true), Localizable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), MergableProperty(false)]
        public List<string> MergeColumnNames
        {
            get
            {
                return this._mergeColumnNames;
            }
            set
            {
                this._mergeColumnNames = value;
            }
        }

        /// <summary>
        /// Rows whose sum column holds the single marker can never be selected; a row whose sum cell
        /// has no value, such as the new row, can. While the grid is disposed its columns go before
        /// its rows, and those rows are left to the base class.
        /// </summary>
        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            // The column check comes first, so the lookup by that column name is only tried when
            // the column exists. Convert.ToString turns a null cell value into a string for the
            // comparison.
            if (this.Columns.Contains(ConstString.COL_SUM_NAME_LONG)
                && Convert.ToString(this.Rows[rowIndex].Cells[ConstString.COL_SUM_NAME_LONG].Value) == ConstString.COL_SUM_NAME_SINGLE)
            {
                return;
            }
            base.SetSelectedRowCore(rowIndex, selected);
        }
    }
}
