/*
 * Reads the search items seeded by CommonDAL's schema and saves each item's check status, which
 * TrackDAL.SearchTrackByPage uses to choose the columns a keyword is matched against.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using MitaVik.Models;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 搜索项的数据操作
    /// </summary>
    public class SearchItemDAL
    {
        /// <summary>
        /// 所有搜索项
        /// </summary>
        public static IList<SearchItemModel> GetAllSearchItems()
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Query<SearchItemModel>(conn, "SELECT * FROM SearchItemInfo ORDER BY SearchItemID");
            }
        }

        /// <summary>
        /// 保存搜索项的勾选状态
        /// </summary>
        public static void ModifySearchItemBySearchItemID(SearchItemModel item)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // Only CheckStatus is written; an unknown SearchItemID changes no row and raises
                // no error.
                CommonDAL.Execute(conn, "UPDATE SearchItemInfo SET CheckStatus = ? WHERE SearchItemID = ?", item.CheckStatus, item.SearchItemID);
            }
        }
    }
}
