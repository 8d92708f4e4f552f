/*
 * Holds the track list's column layout as a list of MyColumn entries, each with a name, display
 * position and width. The parameterless constructor leaves the list empty, while the string
 * constructor fills it with eight default columns whose labels come from StringResources. The list
 * is exposed through a settable property, so callers may replace it wholesale.
 */
using System.Collections.Generic;
using MitaVik.Strings;

namespace MitaVik.Models
{
    /// <summary>
    /// 配置模型
    /// </summary>
    public class ConfigModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConfigModel()
        {

        }

        /// <summary>
        /// Adds eight columns with DisplayIndex 0 to 7 in the order added, so each column's list
        /// position equals its display index; widths range from 30 for the status column to 900 for
        /// the comment column.
        /// </summary>
        public ConfigModel(string noUse)
        {
            // Each column gets a fresh MyColumn and the variable is reassigned, so earlier entries
            // in the list are not overwritten.
            MyColumn myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.TrackNumberLabel();
            myColumn.DisplayIndex = 0;
            myColumn.Width = 230;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.StatusLabel();
            myColumn.DisplayIndex = 1;
            myColumn.Width = 30;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.TitleLabel();
            myColumn.DisplayIndex = 2;
            myColumn.Width = 300;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.PerformerLabel();
            myColumn.DisplayIndex = 3;
            myColumn.Width = 230;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.DurationLabel();
            myColumn.DisplayIndex = 4;
            myColumn.Width = 70;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.IndexLabel();
            myColumn.DisplayIndex = 5;
            myColumn.Width = 50;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.FileLabel();
            myColumn.DisplayIndex = 6;
            myColumn.Width = 120;
            this.ColumsList.Add(myColumn);

            myColumn = new MyColumn();
            myColumn.ColumnName = StringResources.CommentLabel();
            myColumn.DisplayIndex = 7;
            myColumn.Width = 900;
            this.ColumsList.Add(myColumn);
        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

        private List<MyColumn> _columsList = new List<MyColumn>();
        public List<MyColumn> ColumsList
        {
            get { return _columsList; }
            set { _columsList = value; }
        }

        #endregion ---- 入口参数 ----
    }
}
