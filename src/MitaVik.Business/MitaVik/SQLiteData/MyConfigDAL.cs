/*
 * Keeps the program settings as one XML text in MyConfigInfo under the fixed ID 1; reading returns
 * null when that row or its text is missing.
 */
using Mono.Data.Sqlite;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 程序设置的数据操作
    /// </summary>
    public class MyConfigDAL
    {
        /// <summary>
        /// 保存的设置（XML），没有时返回null
        /// </summary>
        public static string GetMyConfig()
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Scalar(conn, "SELECT ConfigContent FROM MyConfigInfo WHERE MyConfigID = 1") as string;
            }
        }

        /// <summary>
        /// 保存设置（XML）
        /// </summary>
        public static void ModifyMyConfig(string xml)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // INSERT OR REPLACE on ID 1 overwrites the single settings row or creates it.
                CommonDAL.Execute(conn, "INSERT OR REPLACE INTO MyConfigInfo (MyConfigID, ConfigContent) VALUES (1, ?)", xml);
            }
        }
    }
}
