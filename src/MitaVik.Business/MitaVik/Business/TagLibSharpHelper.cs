/*
 * Builds a TrackModel from an audio file's tags through TagLib, or a placeholder track for a .cue
 * file without opening it. GetInfoFromFile chooses its tag source by the tag types the file
 * reports. Text read from ID3v1 passes through ConvertString, which round-trips it through another
 * encoding. JoinValues merges multi-valued fields such as performers and genres. Files TagLib
 * cannot open yield null rather than an exception.
 */
using System;
using System.Text;
using TagLib;
using MitaVik.Models;
using System.IO;
using Strings;

namespace MitaVik.Business
{
    /// <summary>
    /// TagLibSharp的一个helper，用来获取音乐文件
    /// </summary>
    public class TagLibSharpHelper
    {
        /// <summary>
        /// Returns the text unchanged for the UTF8 case and all three UTF16 cases. For Latin1 and
        /// any other type, it encodes the string with the encoding named by StringTable.GetText10()
        /// and decodes those bytes with Encoding.Default, so each character is reinterpreted
        /// through the process default encoding. Null input becomes an empty string.
        /// </summary>
        private static string ConvertString(string text, StringType type)
        {
            string result = null;
            if (text != null)
            {
                Encoding encoding = null;
                switch (type)
                {
                    case StringType.Latin1:
                        encoding = Encoding.GetEncoding(StringTable.GetText10());
                        break;
                    case StringType.UTF8:
                        encoding = Encoding.UTF8;
                        break;
                    case StringType.UTF16:
                        encoding = Encoding.UTF8;
                        break;
                    case StringType.UTF16BE:
                        encoding = Encoding.UTF8;
                        break;
                    case StringType.UTF16LE:
                        encoding = Encoding.UTF8;
                        break;
                    default:
                        encoding = Encoding.GetEncoding(StringTable.GetText10());
                        break;
                }
                if (encoding != Encoding.UTF8)
                {
                    byte[] bytes = encoding.GetBytes(text);
                    result = Encoding.Default.GetString(bytes);
                }
                else
                {
                    result = text;
                }
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// 获取一个音乐文件里的信息
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static TrackModel GetInfoFromFile(string path)
        {
            // Returns null when TagLib cannot open the file. Otherwise AlbumPath is the given path
            // and TrackTitle is never empty, because it falls back to the file name.
            TrackModel track = new TrackModel();

            // FileInfo is used only for the extension and the parent folder. The extension is
            // lowercased before comparing, so "Disc.CUE" also takes the placeholder path.
            FileInfo fileInfo = new FileInfo(path);
            //如果是CUE文件，就直接返回一个假的TRACK对象，代表这个CUE文件
            if (fileInfo.Extension.ToLower() == ".cue")
            {
                track.AlbumPath = path;
                track.TrackNumber = 0;
                track.TrackTitle = System.IO.Path.GetFileNameWithoutExtension(path);
                track.TrackPerformer = string.Empty;
                // The placeholder's album title is the containing folder's name, e.g. "Live" for a
                // path ending in Live\Disc.cue. No tags or duration are read.
                track.AlbumTitle = fileInfo.Directory.Name;
                return track;
            }

            TagLib.File file = null;
            try
            {
                // Any exception, not only an unsupported format, ends in null, so callers must
                // check the result before using it.
                file = TagLib.File.Create(path);
            }
            catch (UnsupportedFormatException)
            {
                //不支持的文件类型
                return null;
            }
            catch (Exception)
            {
                //其他异常
                return null;
            }

            track.AlbumPath = path;
            // Any one of these tag types selects the merged file.Tag view, even when ID3 tags are
            // also present. The ID3 branches below test exact equality, so a file whose tag set
            // matches none of the four conditions gets no tag fields, only AlbumPath, the fallback
            // title and the duration.
            if (file.TagTypes.HasFlag(TagTypes.Ape) || file.TagTypes.HasFlag(TagTypes.Apple) || file.TagTypes.HasFlag(TagTypes.Asf) || file.TagTypes.HasFlag(TagTypes.FlacMetadata) || file.TagTypes.HasFlag(TagTypes.Xiph))
            {
                track.TrackNumber = Convert.ToInt32(file.Tag.Track);
                track.TrackTitle = file.Tag.Title;
                track.TrackPerformer = JoinValues(file.Tag.Performers);
                track.AlbumTitle = file.Tag.Album;
                track.AlbumGenre = JoinValues(file.Tag.Genres);
                track.AlbumReview = file.Tag.Comment;
            }
            else if (file.TagTypes == TagTypes.Id3v1)
            {
                TagLib.Id3v1.Tag id3v1Tag = file.GetTag(TagTypes.Id3v1) as TagLib.Id3v1.Tag;
                track.TrackNumber = Convert.ToInt32(id3v1Tag.Track);
                track.TrackTitle = ConvertString(id3v1Tag.Title, StringType.Latin1);
                track.TrackPerformer = ConvertString(JoinValues(id3v1Tag.Performers), StringType.Latin1);
                track.AlbumTitle = ConvertString(id3v1Tag.Album, StringType.Latin1);
                track.AlbumGenre = ConvertString(JoinValues(id3v1Tag.Genres), StringType.Latin1);
                track.AlbumReview = ConvertString(id3v1Tag.Comment, StringType.Latin1);
            }
            else if (file.TagTypes == TagTypes.Id3v2)
            {
                TagLib.Id3v2.Tag id3v2Tag = file.GetTag(TagTypes.Id3v2) as TagLib.Id3v2.Tag;
                track.TrackNumber = Convert.ToInt32(id3v2Tag.Track);
                track.TrackTitle = id3v2Tag.Title;
                track.TrackPerformer = JoinValues(id3v2Tag.Performers);
                track.AlbumTitle = id3v2Tag.Album;
                track.AlbumGenre = JoinValues(id3v2Tag.Genres);
                track.AlbumReview = id3v2Tag.Comment;
            }
            else if (file.TagTypes == (TagTypes.Id3v1 | TagTypes.Id3v2))
            {
                track.TrackNumber = Convert.ToInt32(file.Tag.Track);
                TagLib.Id3v1.Tag id3v1Tag = file.GetTag(TagTypes.Id3v1) as TagLib.Id3v1.Tag;
                track.TrackTitle = ConvertString(id3v1Tag.Title, StringType.Latin1);
                // If the converted ID3v1 title starts with the prefix from
                // StringTable.GetText13(), every text field, including the title just set, is
                // taken from the ID3v2 tag instead. The track number stays the one read from the
                // merged tag.
                if (!track.TrackTitle.StartsWith(StringTable.GetText13()))
                {
                    track.TrackPerformer = ConvertString(JoinValues(id3v1Tag.Performers), StringType.Latin1);
                    track.AlbumTitle = ConvertString(id3v1Tag.Album, StringType.Latin1);
                    track.AlbumGenre = ConvertString(JoinValues(id3v1Tag.Genres), StringType.Latin1);
                    track.AlbumReview = ConvertString(id3v1Tag.Comment, StringType.Latin1);
                }
                else
                {
                    TagLib.Id3v2.Tag id3v2Tag = file.GetTag(TagTypes.Id3v2) as TagLib.Id3v2.Tag;
                    track.TrackTitle = id3v2Tag.Title;
                    track.TrackPerformer = JoinValues(id3v2Tag.Performers);
                    track.AlbumTitle = id3v2Tag.Album;
                    track.AlbumGenre = JoinValues(id3v2Tag.Genres);
                    track.AlbumReview = id3v2Tag.Comment;
                }
            }

            track.AlbumTitle = track.AlbumTitle ?? string.Empty;
            if (string.IsNullOrEmpty(track.TrackTitle))
            {
                // For example, a title-less "D:\Music\01 Intro.mp3" gets the title "01 Intro".
                track.TrackTitle = System.IO.Path.GetFileNameWithoutExtension(path);
            }
            // The custom TimeSpan format writes hours, minutes and seconds with escaped colons,
            // e.g. 1h 2m 3s becomes "01:02:03". Because hh holds only the hours component, a
            // duration of a day or longer loses its days.
            track.TrackDuration = file.Properties.Duration.ToString("hh\\:mm\\:ss");
            file.Dispose();
            return track;
        }

        /// <summary>
        /// Places the separator from StringTable.GetText15() only between items: {"A", "B"} gives
        /// A, separator, B. A single item gets no separator, and an empty array gives an empty
        /// string.
        /// </summary>
        private static string JoinValues(string[] values)
        {
            string result = string.Empty;
            for (int i = 0; i < values.Length; i++)
            {
                result += values[i];
                if (i < values.Length - 1)
                {
                    result += StringTable.GetText15();
                }
            }
            return result;
        }
    }
}
