/*
 * Saves, reads and deletes AlbumInfo rows through CommonDAL. Saving copies each cue sheet's header
 * and remark values into the album model and inserts the album to get its ID. It then inserts one
 * TrackInfo row per cue track through TrackDAL, all on one connection and transaction. A track's
 * duration runs to the next track's INDEX 01 in the same file, or to the end of the audio file as
 * read by TagLib. Deleting by storage label returns the removed albums' cover names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CueSharp;
using Mono.Data.Sqlite;
using MitaVik.Models;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// 专辑的数据操作
    /// </summary>
    public class AlbumDAL
    {
        /// <summary>
        /// Each name must be an AlbumModel property, since CommonDAL.Insert reads values by name;
        /// AlbumID is left out so SQLite assigns it.
        /// </summary>
        internal static readonly string[] ALBUM_COLUMNS = { "AlbumCatalog", "AlbumSerialNumber", "AlbumPath", "AlbumTitle",
            "AlbumPerformer", "AlbumSongwriter", "AlbumTotalTrackNumber", "AlbumGenre", "AlbumDate", "AlbumDiscID",
            "AlbumReview", "AlbumIndexType", "FrontCoverName", "FrontCoverOriginalName", "BackCoverName", "Introduction",
            "StorageLabel" };

        /// <summary>
        /// 保存专辑和它的CUE里的曲目
        /// </summary>
        /// <returns>保存的曲目数</returns>
        public static int AddListAlbumWithTracks(List<AlbumModel> albums)
        {
            int trackCount = 0;
            // A failure before Commit rolls back the whole batch, so no album or track from this
            // list is saved.
            using (SqliteConnection conn = CommonDAL.Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                foreach (AlbumModel album in albums)
                {
                    CueSheet sheet = album.AlbumCueSheet;
                    album.AlbumCatalog = sheet.Catalog;
                    // Title and performer fall back to empty text; other missing values are stored
                    // as NULL.
                    album.AlbumTitle = sheet.Title ?? string.Empty;
                    album.AlbumPerformer = sheet.Performer ?? string.Empty;
                    album.AlbumSongwriter = sheet.Songwriter;
                    album.AlbumTotalTrackNumber = sheet.Tracks.Count;
                    album.AlbumGenre = Remark(sheet, "GENRE");
                    album.AlbumDate = Remark(sheet, "DATE");
                    album.AlbumDiscID = Remark(sheet, "DISCID");
                    album.AlbumReview = Remark(sheet, "COMMENT");
                    // Set before the tracks are built, since each track row carries it.
                    album.AlbumID = CommonDAL.Insert(conn, "AlbumInfo", album, ALBUM_COLUMNS);

                    for (int i = 0; i < sheet.Tracks.Count; i++)
                    {
                        Track track = sheet.Tracks[i];
                        TrackModel model = new TrackModel();
                        model.AlbumID = album.AlbumID;
                        model.AlbumPath = album.AlbumPath;
                        model.TrackNumber = track.Number;
                        model.TrackTitle = track.Title;
                        model.TrackPerformer = track.Performer;
                        model.TrackSongwriter = track.Songwriter;
                        model.TrackFile = track.File;
                        model.TrackFileType = track.FileType;
                        // Upper case without the dot: a file named Disc1.flac gives FLAC, and a
                        // null file gives empty text.
                        model.TrackFileExtension = Path.GetExtension(track.File ?? string.Empty).TrimStart('.').ToUpper();
                        model.TrackDataType = track.DataType;
                        model.TrackIndex00 = track.Index00;
                        model.TrackIndex01 = track.Index01;
                        Track next = i + 1 < sheet.Tracks.Count ? sheet.Tracks[i + 1] : null;
                        model.TrackDuration = GetDuration(track, next, Path.GetDirectoryName(album.AlbumPath));
                        TrackDAL.Insert(conn, model);
                        trackCount++;
                    }
                }
                transaction.Commit();
            }
            return trackCount;
        }

        /// <summary>
        /// 从本曲目的INDEX 01到同一文件里下一曲目的INDEX 01；文件的最后一个曲目到音频文件的结尾
        /// </summary>
        private static string GetDuration(Track track, Track next, string folder)
        {
            // Any failure, such as a malformed index or a missing or unreadable audio file, leaves
            // the duration empty instead of stopping the save.
            try
            {
                TimeSpan end;
                // A next track in a different file does not bound this one, so the track runs to
                // the end of its own file.
                if (next != null && next.File == track.File)
                {
                    end = ParseIndex(next.Index01);
                }
                else
                {
                    using (TagLib.File file = TagLib.File.Create(Path.Combine(folder, track.File)))
                    {
                        end = file.Properties.Duration;
                    }
                }
                // Example: INDEX 01 at 03:15:00 with the next at 07:02:30 gives 422.4 - 195 =
                // 227.4 s, shown as 00:03:47; whole days are not shown.
                return (end - ParseIndex(track.Index01)).ToString("hh\\:mm\\:ss");
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// mm:ss:ff，每秒75帧
        /// </summary>
        private static TimeSpan ParseIndex(string index)
        {
            // Expects minutes:seconds:frames, and minutes may exceed 59; too few parts or
            // non-numeric parts throw, which GetDuration catches.
            int[] parts = index.Split(':').Select(int.Parse).ToArray();
            // Frames become milliseconds by integer division: 30 frames give 30*1000/75 = 400 ms,
            // and 1 frame gives 13 ms.
            return TimeSpan.FromMilliseconds((parts[0] * 60 + parts[1]) * 1000 + parts[2] * 1000 / 75);
        }

        private static string Remark(CueSheet sheet, string key)
        {
            string value;
            return sheet.Remarks.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// 获取不在CUE中的曲目所属的专辑，即最近创建的那个（只有ID和封面）
        /// </summary>
        /// <param name="title">专辑标题</param>
        /// <param name="folder">专辑所在的文件夹</param>
        public static AlbumModel GetThinAlbumByTitleAndPath(string title, string folder)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                // Highest AlbumID first, so the newest of several albums with this title and path
                // is returned, or null if none; a null title matches empty text, as albums are
                // saved.
                return CommonDAL.Query<AlbumModel>(conn,
                    "SELECT AlbumID, FrontCoverName, FrontCoverOriginalName FROM AlbumInfo WHERE AlbumTitle = ? AND AlbumPath = ? ORDER BY AlbumID DESC",
                    title ?? string.Empty, folder).FirstOrDefault();
            }
        }

        /// <summary>
        /// 根据专辑ID获取专辑
        /// </summary>
        public static AlbumModel GetAlbumByAlbumID(long albumID)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            {
                return CommonDAL.Query<AlbumModel>(conn, "SELECT * FROM AlbumInfo WHERE AlbumID = ?", albumID).FirstOrDefault();
            }
        }

        /// <summary>
        /// 删除指定存储标签的专辑和曲目
        /// </summary>
        /// <returns>被删除专辑的封面</returns>
        public static IList<CoverModel> DeleteAlbumsWithTracksByStorageLabel(string storageLabel)
        {
            using (SqliteConnection conn = CommonDAL.Open())
            using (SqliteTransaction transaction = conn.BeginTransaction())
            {
                // Cover names are read before the rows are deleted, because afterwards nothing
                // links them to the label.
                List<CoverModel> covers = CommonDAL.Query<CoverModel>(conn,
                    "SELECT FrontCoverName, FrontCoverOriginalName, BackCoverName FROM AlbumInfo WHERE StorageLabel = ?", storageLabel);
                // Tracks go first, while the subquery can still find their albums by label.
                CommonDAL.Execute(conn, "DELETE FROM TrackInfo WHERE AlbumID IN (SELECT AlbumID FROM AlbumInfo WHERE StorageLabel = ?)", storageLabel);
                CommonDAL.Execute(conn, "DELETE FROM AlbumInfo WHERE StorageLabel = ?", storageLabel);
                transaction.Commit();
                return covers;
            }
        }
    }
}
