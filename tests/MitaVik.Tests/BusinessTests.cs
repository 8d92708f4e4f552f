/*
 * xUnit tests of the business helpers, each working in fresh folders from TestFiles. They cover
 * reading an album introduction in UTF-8, in gb2312 or from the parent folder, and turning a front
 * cover into a thumbnail and an original copy. They also cover reading tags from audio and CUE
 * paths, writing a playlist, the UTF-8 check and the index type names.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using MitaVik.Business;
using MitaVik.Models;
using MitaVik.SQLiteData;
using Xunit;

public class BusinessTests
{
    [Fact]
    public void IntroductionIsReadInItsOwnEncodingOrFromTheParentFolder()
    {
        string utf8Album = TestFiles.NewFolder();
        File.WriteAllText(Path.Combine(utf8Album, "说明.txt"), "专辑简介 intro", Encoding.UTF8);
        Assert.Equal("专辑简介 intro", AlbumBLL.GetAlbumIntroduction(utf8Album));

        string gbkAlbum = TestFiles.NewFolder();
        string text = "这张专辑的简介用国标码保存，是一段比较长的中文文字，用来检验编码的识别是否正确。";
        // The file is written as raw gb2312 bytes with no byte-order mark, so GetAlbumIntroduction
        // has to choose the encoding from the bytes alone.
        File.WriteAllBytes(Path.Combine(gbkAlbum, "说明.txt"), Encoding.GetEncoding("gb2312").GetBytes(text));
        Assert.Equal(text, AlbumBLL.GetAlbumIntroduction(gbkAlbum));

        // CD1 has no introduction of its own, so the expected text is the parent album's.
        string disc = Directory.CreateDirectory(Path.Combine(utf8Album, "CD1")).FullName;
        Assert.Equal("专辑简介 intro", AlbumBLL.GetAlbumIntroduction(disc));
    }

    [Fact]
    public void CoverGetsAThumbnailAndAnOriginalCopy()
    {
        // ProcessFrontCover writes into these shared output folders, so they are created first.
        Directory.CreateDirectory(AlbumBLL.ACTUAL_THUMB_FOLDER);
        Directory.CreateDirectory(AlbumBLL.ACTUAL_ORIGINAL_FOLDER);
        string small = TestFiles.NewFolder();
        TestFiles.Image(Path.Combine(small, "cover.png"), 400, 300, ImageFormat.Png);
        string large = TestFiles.NewFolder();
        TestFiles.Image(Path.Combine(large, "front.jpg"), 1440, 1200, ImageFormat.Jpeg);

        string original, thumb;
        // The 400×300 cover is expected to give a 200×150 thumbnail, half of each side. Its
        // original is expected to be a byte-for-byte copy that keeps the .png extension.
        AlbumBLL.ProcessFrontCover(small, out original, out thumb);
        using (Image image = Image.FromFile(Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, thumb)))
            Assert.Equal(new Size(200, 150), image.Size);
        Assert.Equal(".png", Path.GetExtension(original));
        Assert.Equal(File.ReadAllBytes(Path.Combine(small, "cover.png")), File.ReadAllBytes(Path.Combine(AlbumBLL.ACTUAL_ORIGINAL_FOLDER, original)));

        // The 1440×1200 JPEG is expected back as an 864×720 JPEG, which is 0.6 of each side, so a
        // large cover is scaled down rather than copied.
        AlbumBLL.ProcessFrontCover(large, out original, out thumb);
        using (Image image = Image.FromFile(Path.Combine(AlbumBLL.ACTUAL_ORIGINAL_FOLDER, original)))
        {
            Assert.Equal(new Size(864, 720), image.Size);
            Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
        }
        // The outputs sit in the shared folders rather than in a test folder, so they are removed
        // here.
        File.Delete(Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, thumb));
        File.Delete(Path.Combine(AlbumBLL.ACTUAL_ORIGINAL_FOLDER, original));
    }

    [Fact]
    public void TagsAreReadFromAnAudioFileAndACueBecomesAFakeTrack()
    {
        string folder = TestFiles.NewFolder();
        string flac = Path.Combine(folder, "01.flac");
        // A 65-second FLAC gets known tags through TagLib, so the 65 seconds should read back as
        // 00:01:05.
        TestFiles.Flac(flac, 65);
        using (TagLib.File file = TagLib.File.Create(flac))
        {
            file.Tag.Title = "First Song";
            file.Tag.Album = "Loose Album";
            file.Tag.Performers = new[] { "Singer" };
            file.Tag.Track = 3;
            file.Save();
        }

        TrackModel track = TagLibSharpHelper.GetInfoFromFile(flac);
        Assert.Equal(("First Song", "Loose Album", "Singer", 3, "00:01:05"),
            (track.TrackTitle, track.AlbumTitle, track.TrackPerformer, track.TrackNumber.Value, track.TrackDuration));

        // Album.cue is never written. For a .cue path the expected result takes the file name as
        // the title, the folder name as the album and 0 as the track number.
        TrackModel cue = TagLibSharpHelper.GetInfoFromFile(Path.Combine(folder, "Album.cue"));
        Assert.Equal(("Album", Path.GetFileName(folder), 0), (cue.TrackTitle, cue.AlbumTitle, cue.TrackNumber.Value));
    }

    [Fact]
    public void PlaylistListsThePathsInReverseOrder()
    {
        // The return value is the path of the .m3u file, whose lines are the given paths with the
        // last one first.
        string playlist = TrackBLL.ProducePlayList(new List<string> { "/a/1.cue", "/b/2.flac" });
        Assert.Equal(".m3u", Path.GetExtension(playlist));
        Assert.Equal(new[] { "/b/2.flac", "/a/1.cue" }, File.ReadAllLines(playlist));
    }

    [Fact]
    public void Utf8CheckerAcceptsUtf8AndRejectsOtherBytes()
    {
        byte[] utf8 = Encoding.UTF8.GetBytes("标题 title");
        Assert.True(UTF8Checker.IsUTF8(new MemoryStream(utf8)));
        byte[] gbk = Encoding.GetEncoding("gb2312").GetBytes("标题 title");
        Assert.False(UTF8Checker.IsUTF8(new MemoryStream(gbk)));
    }

    [Fact]
    public void IndexTypesHaveTheirOwnNames()
    {
        // ByCUE and Separate must each have a distinct, non-empty name, while 0 maps to an empty
        // string.
        Assert.NotEqual("", Constants.GetAlbumIndexTypeName(Constants.ByCUE));
        Assert.NotEqual("", Constants.GetAlbumIndexTypeName(Constants.Separate));
        Assert.NotEqual(Constants.GetAlbumIndexTypeName(Constants.ByCUE), Constants.GetAlbumIndexTypeName(Constants.Separate));
        Assert.Equal("", Constants.GetAlbumIndexTypeName(0));
    }
}
