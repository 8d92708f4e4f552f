/*
 * xUnit tests of the SQLite data layer. Each test gets a database of its own, and IndexCue stores
 * a CUE album with a matching WAV file through AlbumDAL. The tests then search, page and delete
 * through TrackDAL, AlbumDAL, SearchItemDAL and CommonDAL. Search wraps SearchTrackByPage: it
 * escapes the keyword and presets the ref counters to -1, so a counter that is never written makes
 * the assertions fail.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CueSharp;
using MitaVik.Models;
using MitaVik.SQLiteData;
using Xunit;

public class DataLayerTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test calls NewDatabase again.
    /// </summary>
    public DataLayerTests()
    {
        TestFiles.NewDatabase();
    }

    /// <summary>
    /// Stores a CUE album as frmMain does: the sheet, its path, covers, label and index type.
    /// </summary>
    internal static int IndexCue(string title, string label, int trackCount, string front = null)
    {
        string folder = TestFiles.NewFolder();
        string cuePath = Path.Combine(folder, title + ".cue");
        StringBuilder cue = new StringBuilder();
        cue.AppendLine("REM GENRE Jazz").AppendLine("REM DATE 1999").AppendLine("PERFORMER \"Band\"");
        cue.AppendLine("TITLE \"" + title + "\"").AppendLine("FILE \"" + title + ".wav\" WAVE");
        for (int i = 1; i <= trackCount; i++)
        {
            // Track i starts at (i-1)*10 seconds, so TRACK 03 has INDEX 01 00:20:00, in minutes,
            // seconds and frames.
            cue.AppendLine($"  TRACK {i:00} AUDIO").AppendLine($"    TITLE \"Track {i}\"").AppendLine($"    INDEX 01 00:{(i - 1) * 10:00}:00");
        }
        File.WriteAllText(cuePath, cue.ToString());
        // The WAV lasts trackCount*10+5 seconds, so every track runs 10 s except the last, which
        // runs 15 s to the end of the file.
        TestFiles.Wav(Path.Combine(folder, title + ".wav"), trackCount * 10 + 5);
        AlbumModel album = new AlbumModel
        {
            AlbumCueSheet = new CueSheet(cuePath, Encoding.UTF8),
            AlbumPath = cuePath,
            FrontCoverName = front,
            StorageLabel = label,
            AlbumIndexType = Constants.ByCUE
        };
        // The first test expects 3 here for a three-track album.
        return AlbumDAL.AddListAlbumWithTracks(new List<AlbumModel> { album });
    }

    private static IList<TrackModel> Search(string keyword, int page, int pageSize, out int totalPages, out int trackCount, out int albumCount)
    {
        totalPages = trackCount = albumCount = -1;
        return TrackDAL.SearchTrackByPage(CommonDAL.SqliteEscape(keyword), page, pageSize, ref totalPages, ref trackCount, ref albumCount);
    }

    [Fact]
    public void CueAlbumIsIndexedAndFound()
    {
        Assert.Equal(3, IndexCue("Blue Train", "DiskA", 3));
        IndexCue("Other", "DiskA", 1);

        IList<TrackModel> found = Search("Blue", 1, 500, out int pages, out int tracks, out int albums);
        // Only the first album matches Blue: 1 page, 3 tracks and 1 album.
        Assert.Equal((1, 3, 1), (pages, tracks, albums));
        Assert.Equal(new[] { "Track 1", "Track 2", "Track 3" }, found.Select(x => x.TrackTitle));
        // With three tracks the WAV lasts 35 s, so the last track runs from 20 s to 35 s.
        Assert.Equal(new[] { "00:00:10", "00:00:10", "00:00:15" }, found.Select(x => x.TrackDuration));
        TrackModel first = found[0];
        Assert.Equal(("Blue Train", "Band", "Jazz", "1999", "WAV", "00:00:00", "DiskA", 3),
            (first.AlbumTitle, first.AlbumPerformer, first.AlbumGenre, first.AlbumDate, first.TrackFileExtension, first.TrackIndex01, first.StorageLabel, first.AlbumTotalTrackNumber));
        Assert.EndsWith("Blue Train.cue", first.AlbumPath);

        // An empty keyword matches everything: 3+1 tracks in 2 albums, which fit on one page of
        // 500.
        Search("", 1, 500, out pages, out tracks, out albums);
        Assert.Equal((1, 4, 2), (pages, tracks, albums));
        Search("nothing like it", 1, 500, out pages, out tracks, out albums);
        Assert.Equal((0, 0, 0), (pages, tracks, albums));
    }

    [Fact]
    public void LooseTracksAreStoredAsAnAlbumPerFolderAndTitle()
    {
        string folder = TestFiles.NewFolder();
        // The folder indexed twice, as frmMain does it: the album rows first, then the tracks
        // under the album found for their title and folder.
        List<long> albumIDs = new List<long>();
        // Each pass stores the same two files under a different label, then finds the album that
        // AddAlbumNotInCues created by its title and folder.
        foreach (string label in new[] { "DiskA", "DiskB" })
        {
            List<TrackModel> tracks = new List<TrackModel>
            {
                new TrackModel { AlbumPath = Path.Combine(folder, "1.flac"), AlbumTitle = "Loose", TrackTitle = "One", TrackPerformer = "Singer", StorageLabel = label },
                new TrackModel { AlbumPath = Path.Combine(folder, "2.flac"), AlbumTitle = "Loose", TrackTitle = "Two", StorageLabel = label },
            };
            TrackDAL.AddAlbumNotInCues(tracks);
            long albumID = AlbumDAL.GetThinAlbumByTitleAndPath("Loose", folder).AlbumID;
            tracks.ForEach(x => x.AlbumID = albumID);
            Assert.Equal(2, TrackDAL.AddListTrack(tracks));
            albumIDs.Add(albumID);
        }
        // The two passes get distinct album IDs even though the title and folder are the same.
        Assert.NotEqual(albumIDs[0], albumIDs[1]);
        // A folder that was never indexed finds no album and gives null.
        Assert.Null(AlbumDAL.GetThinAlbumByTitleAndPath("Loose", TestFiles.NewFolder()));

        // Deleting DiskA must leave DiskB's two tracks in place, along with an album whose path is
        // the folder and whose index type is Separate.
        AlbumDAL.DeleteAlbumsWithTracksByStorageLabel("DiskA");
        IList<TrackModel> stored = TrackDAL.GetTracksByStorageLabel("DiskB");
        Assert.Equal(new[] { "One", "Two" }, stored.Select(x => x.TrackTitle));
        Assert.Equal(Path.Combine(folder, "2.flac"), stored[1].AlbumPath);
        Assert.Equal(2, TrackDAL.GetTrackCount());
        AlbumModel whole = AlbumDAL.GetAlbumByAlbumID(albumIDs[1]);
        Assert.Equal((folder, "Singer", Constants.Separate), (whole.AlbumPath, whole.AlbumPerformer, whole.AlbumIndexType.Value));
    }

    [Fact]
    public void SearchReadsOnlyTheTickedColumnsAndTakesWildcardsLiterally()
    {
        // The % and _ characters and the quote test SqliteEscape: "100%_off o'" must match
        // literally and must not also match "1000 offers". The two labels differ only by a slash
        // and a space.
        IndexCue("100%_off o'clock", "Shelf/1", 1);
        IndexCue("1000 offers", "Shelf 1", 1);

        Assert.Single(Search("100%_off o'", 1, 500, out _, out _, out _));
        Assert.Single(Search("Shelf/", 1, 500, out _, out _, out _));
        // Band is the album performer of both albums, so both match while that column is ticked.
        Assert.Equal(2, Search("Band", 1, 500, out _, out _, out _).Count);

        // Unticking every AlbumPerformer item removes both matches. Jazz finds nothing either, so
        // the genre column is not among the ticked ones.
        foreach (SearchItemModel item in SearchItemDAL.GetAllSearchItems().Where(x => x.ColumnName == "AlbumPerformer"))
        {
            item.CheckStatus = 0;
            SearchItemDAL.ModifySearchItemBySearchItemID(item);
        }
        Assert.Empty(Search("Band", 1, 500, out _, out _, out _));
        Assert.Empty(Search("Jazz", 1, 500, out _, out _, out _));
    }

    [Fact]
    public void PagesFollowOneAnother()
    {
        IndexCue("Long", "DiskA", 5);

        // Five tracks at 2 per page make 3 pages. Page 2 holds tracks 3 and 4, and page 3 holds
        // the last track.
        IList<TrackModel> second = Search("", 2, 2, out int pages, out int tracks, out _);
        Assert.Equal((3, 5), (pages, tracks));
        Assert.Equal(new[] { "Track 3", "Track 4" }, second.Select(x => x.TrackTitle));
        Assert.Equal(new[] { "Track 5" }, Search("", 3, 2, out _, out _, out _).Select(x => x.TrackTitle));
    }

    [Fact]
    public void DeletingTracksDeletesTheAlbumsLeftEmpty()
    {
        IndexCue("Kept", "DiskA", 2, "kept.jpg");
        IndexCue("Emptied", "DiskA", 1, "emptied.jpg");
        // The assertions take ids[0] and ids[1] as Kept's tracks and ids[2] as Emptied's only
        // track.
        List<long> ids = Search("", 1, 500, out _, out _, out _).Select(x => x.TrackID).ToList();

        int deleted = 0;
        // The call deletes Kept's first track, Emptied's only track and an ID 0 that matches
        // nothing, and counts 2. Only Emptied is left with no tracks, so only its cover comes
        // back.
        IList<CoverModel> covers = TrackDAL.DeleteTrackList(new List<long> { ids[0], ids[2], 0 }, ref deleted);
        Assert.Equal(2, deleted);
        Assert.Equal(new[] { "emptied.jpg" }, covers.Select(x => x.FrontCoverName));
        Assert.Equal(1, TrackDAL.GetTrackCount());
        Assert.Null(TrackDAL.GetTrackByTrackID(ids[0]));
        Assert.NotNull(TrackDAL.GetTrackByTrackID(ids[1]));
    }

    [Fact]
    public void DeletingByStorageLabelLeavesOtherLabels()
    {
        IndexCue("A", "DiskA", 2, "a.jpg");
        IndexCue("B", "DiskB", 1, "b.jpg");

        // Only DiskA's cover comes back, and only DiskA's tracks are deleted.
        IList<CoverModel> covers = AlbumDAL.DeleteAlbumsWithTracksByStorageLabel("DiskA");
        Assert.Equal(new[] { "a.jpg" }, covers.Select(x => x.FrontCoverName));
        Assert.Empty(TrackDAL.GetTracksByStorageLabel("DiskA"));
        Assert.Single(TrackDAL.GetTracksByStorageLabel("DiskB"));
    }

    [Fact]
    public void ClearingDeletesEveryAlbumAndTrack()
    {
        IndexCue("A", "DiskA", 2);
        IndexCue("B", "DiskB", 1);

        // DeleteAll returns 3 here, the same as the number of tracks in the two albums.
        Assert.Equal(3, CommonDAL.DeleteAll());
        Assert.Equal(0, TrackDAL.GetTrackCount());
        Assert.Empty(Search("", 1, 500, out _, out _, out _));
    }
}
