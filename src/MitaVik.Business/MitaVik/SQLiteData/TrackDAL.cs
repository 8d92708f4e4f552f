/*
 * Saves, reads and deletes tracks. Writes go to TrackInfo through CommonDAL.Insert, and reads go
 * through TrackView so each track arrives with its album's fields, sorted by album, track number
 * and ID. Tracks outside cue sheets get albums made here per folder and title, with cover and
 * introduction from AlbumBLL. Searching ORs LIKE tests over the checked search items, counts
 * matches, then fetches one page. Deleting also removes albums left with no tracks and returns
 * their cover names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using MitaVik.Models;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 曲目的数据操作
    /// </summary>
    public class TrackDAL
    {
        /// <summary>
        /// Each name must match a TrackModel property; TrackID is left out so SQLite assigns it.
        /// </summary>
        private static readonly string[] TRACK_COLUMNS = { "AlbumID", "TrackTitle", "TrackNumber", "TrackPerformer",
            "TrackSongwriter", "TrackFile", "TrackFileType", "TrackFileExtension", "TrackDuration", "TrackDataType",
            "TrackIndex00", "TrackIndex01", "AlbumPath" };

        /// <summary>
        /// 专辑、曲目号排序，同一专辑的曲目相邻
        /// </summary>
        private const string ORDER = " ORDER BY AlbumID, TrackNumber, TrackID";

        /// <summary>
        /// Runs on the caller's connection, so the row commits or rolls back with the caller's
        /// transaction.
        /// </summary>
        internal static long Insert(SqliteConnection conn, TrackModel track)
        {
            return CommonDAL.Insert(conn, "TrackInfo", track, TRACK_COLUMNS);
        }

        /// <summary>
        /// 为不在CUE中的曲目按文件夹和专辑标题创建专辑（每次索引都创建，存储标签为本次的）
        /// </summary>
        public static void AddAlbumNotInCues(List<TrackModel> tracks)
        {
            // A null title joins the empty title, and the folder is AlbumPath's directory, so two
            // files in one folder titled null and empty share one album.
            foreach (var group in tracks.GroupBy(x => new { Title = x.AlbumTitle ?? string.Empty, Folder = Path.GetDirectoryName(x.AlbumPath) }))
            {
                // Performer, genre and storage label come from the group's first track only.
                TrackModel first = group.First();
                AlbumModel album = new AlbumModel();
                album.AlbumTitle = group.Key.Title;
                album.AlbumPath = group.Key.Folder;
                album.AlbumPerformer = first.TrackPerformer;
                album.AlbumGenre = first.AlbumGenre;
                album.StorageLabel = first.StorageLabel;
                album.AlbumIndexType = Constants.Separate;
                string copyFileName;
                string smallThumbFileName;
                AlbumBLL.ProcessFrontCover(group.Key.Folder, out copyFileName, out smallThumbFileName);
                album.FrontCoverName = smallThumbFileName;
                album.FrontCoverOriginalName = copyFileName;
                album.Introduction = AlbumBLL.GetAlbumIntroduction(group.Key.Folder);
                // Each album is saved on its own connection, so albums inserted before a failure
                // remain; the new ID is not kept, but GetThinAlbumByTitleAndPath finds it as the
                // newest match.
                using (SqliteConnection conn = CommonDAL.Open())
                {
                    CommonDAL.Insert(conn, "AlbumInfo", album, AlbumDAL.ALBUM_COLUMNS);
                }
            }
        }

        /// <summary>
        /// 保存曲目（专辑ID已设置）
        /// </summary>
        /// <returns>保存的曲目数</returns>
        public static int AddListTrack(List<TrackModel> tracks)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                foreach (TrackModel track in tracks)
                {
                    Insert(conn, track);
                }
                transaction.Commit();
            }
            // Returns the list's count; an exception before Commit rolls back the whole list.
            return tracks.Count;
        }

        /// <summary>
        /// 在勾选的搜索项中查找包含关键字的曲目，按页返回
        /// </summary>
        /// <param name="keyword">已转义的关键字，空时返回所有曲目</param>
        /// <param name="page">页码，从1开始</param>
        /// <param name="pageSize">每页曲目数</param>
        /// <param name="totalPages">总页数</param>
        /// <param name="trackCount">找到的曲目数</param>
        /// <param name="albumCount">找到的专辑数</param>
        public static IList<TrackModel> SearchTrackByPage(string keyword, int page, int pageSize, ref int totalPages, ref int trackCount, ref int albumCount)
        {
            // With no keyword the filter and values stay empty, so every track is counted and
            // paged.
            string where = string.Empty;
            object[] values = new object[0];
            if (!string.IsNullOrEmpty(keyword))
            {
                // Each checked item adds a LIKE test with / as escape, ORed together, so the
                // keyword must already be escaped by CommonDAL.SqliteEscape; with none checked,
                // WHERE 0 matches nothing.
                string[] columns = SearchItemDAL.GetAllSearchItems().Where(x => x.CheckStatus == 1)
                    .Select(x => x.ColumnName + " LIKE ? ESCAPE '/'").ToArray();
                where = " WHERE " + (columns.Length == 0 ? "0" : string.Join(" OR ", columns));
                // One %keyword% per marker: keyword ab with three checked columns binds %ab% three
                // times.
                values = Enumerable.Repeat((object)("%" + keyword + "%"), columns.Length).ToArray();
            }

            using (SqliteConnection conn = CommonDAL.Open())
            {
                // The counts use the same filter and values as the page query, so the totals
                // describe the rows paged.
                using (SqliteCommand cmd = CommonDAL.Command(conn, "SELECT COUNT(*), COUNT(DISTINCT AlbumID) FROM TrackView" + where, values))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    trackCount = Convert.ToInt32(reader.GetValue(0));
                    albumCount = Convert.ToInt32(reader.GetValue(1));
                }
                // Ceiling division: 45 tracks at 20 per page give (45 + 19) / 20 = 3 pages, no
                // tracks give 0, and a pageSize of 0 throws.
                totalPages = (trackCount + pageSize - 1) / pageSize;
                // LIMIT and OFFSET values come after the filter values because their markers come
                // last; page 3 of size 20 skips 40 rows.
                return CommonDAL.Query<TrackModel>(conn, "SELECT * FROM TrackView" + where + ORDER + " LIMIT ? OFFSET ?",
                    values.Concat(new object[] { pageSize, (page - 1) * pageSize }).ToArray());
            }
        }

        /// <summary>
        /// 专辑的所有曲目
        /// </summary>
        public static IList<TrackModel> GetTracksByAlbumID(long albumID)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Query<TrackModel>(conn, "SELECT * FROM TrackView WHERE AlbumID = ?" + ORDER, albumID);
            }
        }

        /// <summary>
        /// 存储标签下的所有曲目
        /// </summary>
        public static IList<TrackModel> GetTracksByStorageLabel(string storageLabel)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Query<TrackModel>(conn, "SELECT * FROM TrackView WHERE StorageLabel = ?" + ORDER, storageLabel);
            }
        }

        /// <summary>
        /// 根据曲目ID获取曲目，没有时返回null
        /// </summary>
        public static TrackModel GetTrackByTrackID(long trackID)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Query<TrackModel>(conn, "SELECT * FROM TrackView WHERE TrackID = ?", trackID).FirstOrDefault();
            }
        }

        /// <summary>
        /// 删除曲目，并删除因此没有曲目的专辑
        /// </summary>
        /// <param name="trackIDs">曲目ID</param>
        /// <param name="deleteNum">删除的曲目数</param>
        /// <returns>被删除专辑的封面</returns>
        public static IList<CoverModel> DeleteTrackList(List<long> trackIDs, ref int deleteNum)
        {
            List<CoverModel> covers = new List<CoverModel>();
            deleteNum = 0;
            using (SqliteConnection conn = CommonDAL.Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                foreach (long trackID in trackIDs)
                {
                    // Unknown IDs are skipped, so deleteNum can be less than the number of IDs
                    // passed.
                    object albumID = CommonDAL.Scalar(conn, "SELECT AlbumID FROM TrackInfo WHERE TrackID = ?", trackID);
                    if (albumID == null)
                    {
                        continue;
                    }
                    deleteNum += CommonDAL.Execute(conn, "DELETE FROM TrackInfo WHERE TrackID = ?", trackID);
                    // An album is removed once its last track is gone, after its cover names are
                    // collected; the check runs after every track.
                    if (CommonDAL.Scalar(conn, "SELECT 1 FROM TrackInfo WHERE AlbumID = ? LIMIT 1", albumID) == null)
                    {
                        covers.AddRange(CommonDAL.Query<CoverModel>(conn,
                            "SELECT FrontCoverName, FrontCoverOriginalName, BackCoverName FROM AlbumInfo WHERE AlbumID = ?", albumID));
                        CommonDAL.Execute(conn, "DELETE FROM AlbumInfo WHERE AlbumID = ?", albumID);
                    }
                }
                // All deletions in the call commit together, and an exception rolls all of them
                // back.
                transaction.Commit();
            }
            return covers;
        }

        /// <summary>
        /// 曲目总数
        /// </summary>
        public static int GetTrackCount()
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // Counts TrackInfo directly, so tracks with no album row are counted too, unlike
                // TrackView's inner join.
                return Convert.ToInt32(CommonDAL.Scalar(conn, "SELECT COUNT(*) FROM TrackInfo"));
            }
        }

        /// <summary>
        /// 空的曲目列表，绑定后列表保留各列
        /// </summary>
        public static IList<TrackModel> GetTrackSchemaOnly()
        {
            return new List<TrackModel>();
        }
    }
}
