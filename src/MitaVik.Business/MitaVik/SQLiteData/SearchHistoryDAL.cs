/*
 * Keeps search history as rows in SearchHistoryInfo. Reading returns the texts in ascending
 * autoincrement ID order, and saving inserts the given list in its own order, so the two orders
 * match.
 */
using System.Collections.Generic;
using System.Linq;
using Mono.Data.Sqlite;
using MitaVik.Models;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 搜索历史的数据操作
    /// </summary>
    public class SearchHistoryDAL
    {
        /// <summary>
        /// 所有搜索历史，最近的在前
        /// </summary>
        public static List<string> GetAllSearchContent()
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // Ascending ID returns texts in the order they were inserted; Query fills only
                // SearchContent on each model.
                return CommonDAL.Query<SearchHistoryModel>(conn, "SELECT SearchContent FROM SearchHistoryInfo ORDER BY SearchHistoryID")
                    .Select(x => x.SearchContent).ToList();
            }
        }

        /// <summary>
        /// 删除所有搜索历史
        /// </summary>
        public static void DeleteAll()
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // Only rows are cleared; AUTOINCREMENT does not reuse IDs, so later rows still
                // sort after older ones.
                CommonDAL.Execute(conn, "DELETE FROM SearchHistoryInfo");
            }
        }

        /// <summary>
        /// 按顺序保存搜索历史
        /// </summary>
        public static void AddListSearchContent(List<string> searchContents)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                // One transaction covers the batch, so a failure part way saves none of the list.
                foreach (string content in searchContents)
                {
                    CommonDAL.Execute(conn, "INSERT INTO SearchHistoryInfo (SearchContent) VALUES (?)", content);
                }
                transaction.Commit();
            }
        }
    }
}
