/*
 * Describes one list column by its label, display position and width, defaulting to null, 0 and 0;
 * values are set through properties, as ConfigModel does.
 */
using System;

namespace MitaVik.Models
{
    /// <summary>
    /// 列类
    /// </summary>
    public class MyColumn
    {
        private string _columnName = null;
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        private Int32 _displayIndex = 0;
        public Int32 DisplayIndex
        {
            get { return _displayIndex; }
            set { _displayIndex = value; }
        }

        private Int32 _width = 0;
        public Int32 Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }
}
