/*
 * Describes one searchable field: an ID, the column it targets, a check status, and its display
 * name in English, simplified Chinese and traditional Chinese. The full constructor takes all six
 * values positionally, the copy constructor duplicates them, and the parameterless constructor
 * leaves ID and status at 0 and every string empty. Properties store values without checks.
 */
using System;

namespace MitaVik.Models
{
    /// <summary>
    /// 搜索项模型
    /// </summary>
    public class SearchItemModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchItemModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="searchItemID">搜索项ID</param>
        /// <param name="columnName">列名</param>
        /// <param name="checkStatus">勾选状态</param>
        /// <param name="englishName">英文名</param>
        /// <param name="simplifiedChineseName">简体中文名</param>
        /// <param name="traditionalChineseName">繁体中文名</param>
        public SearchItemModel(Int64 searchItemID,
                                string columnName,
                                Int32 checkStatus,
                                string englishName,
                                string simplifiedChineseName,
                                string traditionalChineseName)
        {
            // The three name arguments are consecutive strings, so swapping two of them still
            // compiles; call sites must match the parameter order exactly.
            this._searchItemID = searchItemID;
            this._columnName = columnName;
            this._checkStatus = checkStatus;
            this._englishName = englishName;
            this._simplifiedChineseName = simplifiedChineseName;
            this._traditionalChineseName = traditionalChineseName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceModel">源模型</param>
        public SearchItemModel(SearchItemModel sourceModel)
        {
            // Copies all six fields; because strings are immutable and the rest are value types,
            // later changes to either model do not affect the other.
            _searchItemID = sourceModel._searchItemID;
            _columnName = sourceModel._columnName;
            _checkStatus = sourceModel._checkStatus;
            _englishName = sourceModel._englishName;
            _simplifiedChineseName = sourceModel._simplifiedChineseName;
            _traditionalChineseName = sourceModel._traditionalChineseName;
        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

        private Int64 _searchItemID = 0;
        /// <summary>
        /// 搜索项ID
        /// </summary>
        public Int64 SearchItemID
        {
            get { return _searchItemID; }
            set { _searchItemID = value; }
        }

        /// <summary>
        /// Defaults to string.Empty, unlike MyColumn.ColumnName, which defaults to null.
        /// </summary>
        private string _columnName = string.Empty;
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        /// <summary>
        /// CheckStatus is an Int32, not a bool, and no range is enforced; any integer is stored as
        /// given.
        /// </summary>
        private Int32 _checkStatus = 0;
        /// <summary>
        /// 勾选状态
        /// </summary>
        public Int32 CheckStatus
        {
            get { return _checkStatus; }
            set { _checkStatus = value; }
        }

        /// <summary>
        /// All three names default to string.Empty when the parameterless constructor is used,
        /// though a caller can still set null through the setter.
        /// </summary>
        private string _englishName = string.Empty;
        /// <summary>
        /// 英文名
        /// </summary>
        public string EnglishName
        {
            get { return _englishName; }
            set { _englishName = value; }
        }

        private string _simplifiedChineseName = string.Empty;
        /// <summary>
        /// 简体中文名
        /// </summary>
        public string SimplifiedChineseName
        {
            get { return _simplifiedChineseName; }
            set { _simplifiedChineseName = value; }
        }

        private string _traditionalChineseName = string.Empty;
        /// <summary>
        /// 繁体中文名
        /// </summary>
        public string TraditionalChineseName
        {
            get { return _traditionalChineseName; }
            set { _traditionalChineseName = value; }
        }

        #endregion ---- 入口参数 ----
    }
}
