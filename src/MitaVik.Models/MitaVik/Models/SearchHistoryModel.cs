/*
 * Stores one past search as an ID and its text, with a full constructor, a copy constructor, and a
 * parameterless one that leaves ID 0 and empty text.
 */
using System;

namespace MitaVik.Models
{
    /// <summary>
    /// 搜索历史模型
    /// </summary>
    public class SearchHistoryModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public SearchHistoryModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="searchHistoryID">搜索历史ID</param>
        /// <param name="searchContent">搜索内容</param>
        public SearchHistoryModel(Int64 searchHistoryID,
                                    string searchContent)
        {
            this._searchHistoryID = searchHistoryID;
            this._searchContent = searchContent;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceModel">源模型</param>
        public SearchHistoryModel(SearchHistoryModel sourceModel)
        {
            // The copy shares the source's string, which is harmless because strings are
            // immutable; a null sourceModel throws NullReferenceException here.
            _searchHistoryID = sourceModel._searchHistoryID;
            _searchContent = sourceModel._searchContent;
        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

        private Int64 _searchHistoryID = 0;
        /// <summary>
        /// 搜索历史ID
        /// </summary>
        public Int64 SearchHistoryID
        {
            get { return _searchHistoryID; }
            set { _searchHistoryID = value; }
        }

        /// <summary>
        /// Defaults to string.Empty rather than null, so a default-built model's content can be
        /// read without a null check.
        /// </summary>
        private string _searchContent = string.Empty;
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent
        {
            get { return _searchContent; }
            set { _searchContent = value; }
        }

        #endregion ---- 入口参数 ----
    }
}
