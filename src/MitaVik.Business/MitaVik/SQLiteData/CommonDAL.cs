/*
 * Keeps the database file path and the helpers every DAL class shares. Open returns a new open
 * connection to the current path, which the caller disposes. Command binds values to positional ?
 * markers, and Execute, Scalar, Insert and Query run on the caller's connection, so they join any
 * transaction the caller holds. Insert and Query map columns to model properties of the same name
 * by reflection. CreateDatabaseFile repoints the path for later Open calls and applies the schema
 * there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 数据库的公共操作
    /// </summary>
    public class CommonDAL
    {
        private const string DATABASE_FILE_NAME = "MitaVik.db";

        /// <summary>
        /// 程序使用的数据库文件，CreateDatabaseFile之后就是它创建的文件
        /// </summary>
        private static string _databasePath = Path.Combine(Application.StartupPath, DATABASE_FILE_NAME);

        /// <summary>
        /// Each statement uses IF NOT EXISTS or INSERT OR IGNORE, so running it on an existing file
        /// only adds what is missing. The eight search items have fixed IDs 1 to 8, so rows already
        /// there keep their check status.
        /// </summary>
        private const string SCHEMA = @"
CREATE TABLE IF NOT EXISTS AlbumInfo (
    AlbumID INTEGER PRIMARY KEY AUTOINCREMENT, AlbumCatalog TEXT, AlbumSerialNumber TEXT, AlbumPath TEXT,
    AlbumTitle TEXT, AlbumPerformer TEXT, AlbumSongwriter TEXT, AlbumTotalTrackNumber INTEGER, AlbumGenre TEXT,
    AlbumDate TEXT, AlbumDiscID TEXT, AlbumReview TEXT, AlbumIndexType INTEGER, FrontCoverName TEXT,
    FrontCoverOriginalName TEXT, BackCoverName TEXT, Introduction TEXT, StorageLabel TEXT);
CREATE TABLE IF NOT EXISTS TrackInfo (
    TrackID INTEGER PRIMARY KEY AUTOINCREMENT, AlbumID INTEGER NOT NULL, TrackTitle TEXT, TrackNumber INTEGER,
    TrackPerformer TEXT, TrackSongwriter TEXT, TrackFile TEXT, TrackFileType TEXT, TrackFileExtension TEXT,
    TrackDuration TEXT, TrackDataType TEXT, TrackIndex00 TEXT, TrackIndex01 TEXT, AlbumPath TEXT);
CREATE INDEX IF NOT EXISTS IX_TrackInfo_AlbumID ON TrackInfo (AlbumID);
CREATE VIEW IF NOT EXISTS TrackView AS
    SELECT t.TrackID, t.TrackTitle, t.TrackNumber, t.TrackPerformer, t.TrackSongwriter, t.TrackFile, t.TrackFileType,
        t.TrackFileExtension, t.TrackDuration, t.TrackDataType, t.TrackIndex00, t.TrackIndex01, a.AlbumCatalog,
        a.AlbumSerialNumber, t.AlbumPath, IFNULL(a.AlbumTitle, '') AS AlbumTitle, a.AlbumPerformer, a.AlbumSongwriter,
        a.AlbumTotalTrackNumber, a.AlbumGenre, a.AlbumDate, a.AlbumDiscID, a.AlbumReview, a.AlbumIndexType,
        a.FrontCoverName, a.FrontCoverOriginalName, a.BackCoverName, a.StorageLabel, t.AlbumID
    FROM TrackInfo t JOIN AlbumInfo a ON a.AlbumID = t.AlbumID;
CREATE TABLE IF NOT EXISTS SearchHistoryInfo (SearchHistoryID INTEGER PRIMARY KEY AUTOINCREMENT, SearchContent TEXT);
CREATE TABLE IF NOT EXISTS MyConfigInfo (MyConfigID INTEGER PRIMARY KEY, ConfigContent TEXT);
CREATE TABLE IF NOT EXISTS SearchItemInfo (
    SearchItemID INTEGER PRIMARY KEY, ColumnName TEXT, CheckStatus INTEGER, EnglishName TEXT,
    SimplifiedChineseName TEXT, TraditionalChineseName TEXT);
INSERT OR IGNORE INTO SearchItemInfo VALUES
    (1, 'TrackTitle', 1, 'Track title', '曲目标题', '曲目標題'),
    (2, 'TrackPerformer', 1, 'Track performer', '曲目演唱者', '曲目演唱者'),
    (3, 'AlbumTitle', 1, 'Album title', '专辑标题', '專輯標題'),
    (4, 'AlbumPerformer', 1, 'Album performer', '专辑演唱者', '專輯演唱者'),
    (5, 'StorageLabel', 1, 'Storage label', '存储标签', '存儲標籤'),
    (6, 'AlbumPath', 0, 'Path', '路径', '路徑'),
    (7, 'AlbumGenre', 0, 'Genre', '类型', '類型'),
    (8, 'AlbumDate', 0, 'Date', '发行日期', '發行日期');";

        /// <summary>
        /// 在指定文件夹中创建数据库文件（已有的表和数据保持不变）
        /// </summary>
        /// <param name="folder">文件夹</param>
        public static void CreateDatabaseFile(string folder)
        {
            // The path changes before opening and stays changed for later Open calls, even if the
            // schema run then fails.
            _databasePath = Path.Combine(folder, DATABASE_FILE_NAME);
            using (SqliteConnection conn = Open())
            {
                Execute(conn, SCHEMA);
            }
        }

        /// <summary>
        /// 删除所有专辑和曲目
        /// </summary>
        /// <returns>删除的曲目数</returns>
        public static int DeleteAll()
        {
            using (SqliteConnection conn = Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                // Only the track count is returned; both deletes share one transaction, so a
                // failure leaves both tables unchanged.
                int count = Execute(conn, "DELETE FROM TrackInfo");
                Execute(conn, "DELETE FROM AlbumInfo");
                transaction.Commit();
                return count;
            }
        }

        /// <summary>
        /// 转义LIKE ... ESCAPE '/'中的通配符
        /// </summary>
        public static string SqliteEscape(string keyword)
        {
            // The escape character is doubled first so later escapes are not doubled again:
            // 50%_a/b becomes 50/%/_a//b. A null keyword throws.
            return keyword.Replace("/", "//").Replace("%", "/%").Replace("_", "/_");
        }

        internal static SqliteConnection Open()
        {
            // The path is read at each call, so connections opened before CreateDatabaseFile keep
            // the old file.
            SqliteConnection conn = new SqliteConnection("Data Source=" + _databasePath + ";Version=3;Default Timeout=30");
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 创建命令，values按顺序对应SQL中的“?”
        /// </summary>
        internal static SqliteCommand Command(SqliteConnection conn, string sql, params object[] values)
        {
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Parameters are unnamed and bound by position, so values must follow the order of the
            // ? markers; null is sent as DBNull, which is SQL NULL.
            foreach (object value in values)
            {
                cmd.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            }
            return cmd;
        }

        internal static int Execute(SqliteConnection conn, string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        internal static object Scalar(SqliteConnection conn, string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(conn, sql, values))
            {
                object value = cmd.ExecuteScalar();
                // A NULL value and an empty result both come back as null.
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// 插入一行，列的值取自模型中同名的属性
        /// </summary>
        /// <returns>新行的ID</returns>
        internal static long Insert(SqliteConnection conn, string table, object model, params string[] columns)
        {
            object[] values = new object[columns.Length];
            for (int i = 0; i < columns.Length; i++)
            {
                // The model's runtime type needs a property of exactly this name, or GetProperty
                // returns null and this line throws.
                values[i] = model.GetType().GetProperty(columns[i]).GetValue(model, null);
            }
            // Table and column names go into the SQL text and values go into parameters: columns
            // A, B, C give INSERT INTO T (A, B, C) VALUES (?, ?, ?).
            Execute(conn, "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", Array.ConvertAll(columns, x => "?")) + ")", values);
            // last_insert_rowid is per connection, so it must follow the insert on the same
            // connection; SQLite returns it as a 64-bit integer, hence the long cast.
            return (long)Scalar(conn, "SELECT last_insert_rowid()");
        }

        /// <summary>
        /// 查询，每行的列赋给模型中同名的属性
        /// </summary>
        internal static List<T> Query<T>(SqliteConnection conn, string sql, params object[] values) where T : new()
        {
            List<T> list = new List<T>();
            using (SqliteCommand cmd = Command(conn, sql, values))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T model = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Columns with no property of the same name are skipped, and NULL values
                        // leave the property at its default.
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i));
                        if (property != null && !reader.IsDBNull(i))
                        {
                            // Nullable properties convert to their underlying type, so a 64-bit
                            // integer from SQLite can fill an int? property through ChangeType.
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            property.SetValue(model, Convert.ChangeType(reader.GetValue(i), type), null);
                        }
                    }
                    list.Add(model);
                }
            }
            return list;
        }
    }
}
