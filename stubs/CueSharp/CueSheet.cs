// Stand-in for the CueSharp library (no package registry serves it): a small reader of CUE
// sheets with only the members that MitaVik reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CueSharp
{
    /// <summary>
    /// A CUE sheet read from a file: its own TITLE, PERFORMER, SONGWRITER, CATALOG and REM lines,
    /// and its tracks.
    /// </summary>
    public class CueSheet
    {
        public string Title { get; set; }
        public string Performer { get; set; }
        public string Songwriter { get; set; }
        public string Catalog { get; set; }

        /// <summary>
        /// REM lines of the sheet by their upper-case key, such as GENRE, DATE, DISCID, COMMENT.
        /// </summary>
        public Dictionary<string, string> Remarks { get; } = new Dictionary<string, string>();

        public List<Track> Tracks { get; } = new List<Track>();

        /// <summary>
        /// Reads the file with the given encoding; throws when it can't be read.
        /// </summary>
        public CueSheet(string path, Encoding encoding)
        {
            string file = null;
            string fileType = null;
            Track track = null;

            foreach (string rawLine in File.ReadAllLines(path, encoding))
            {
                string line = rawLine.Trim();
                int space = line.IndexOf(' ');
                if (space < 0)
                {
                    continue;
                }
                string keyword = line.Substring(0, space).ToUpperInvariant();
                string rest = line.Substring(space + 1).Trim();

                switch (keyword)
                {
                    case "TITLE":
                        if (track == null) Title = Unquote(rest); else track.Title = Unquote(rest);
                        break;
                    case "PERFORMER":
                        if (track == null) Performer = Unquote(rest); else track.Performer = Unquote(rest);
                        break;
                    case "SONGWRITER":
                        if (track == null) Songwriter = Unquote(rest); else track.Songwriter = Unquote(rest);
                        break;
                    case "CATALOG":
                        Catalog = rest;
                        break;
                    case "REM":
                        if (track == null)
                        {
                            int split = rest.IndexOf(' ');
                            if (split > 0)
                            {
                                Remarks[rest.Substring(0, split).ToUpperInvariant()] = Unquote(rest.Substring(split + 1).Trim());
                            }
                        }
                        break;
                    case "FILE":
                        int lastSpace = rest.LastIndexOf(' ');
                        file = Unquote(lastSpace > 0 ? rest.Substring(0, lastSpace) : rest);
                        fileType = lastSpace > 0 ? rest.Substring(lastSpace + 1).Trim() : null;
                        break;
                    case "TRACK":
                        string[] parts = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        track = new Track
                        {
                            Number = int.Parse(parts[0]),
                            DataType = parts.Length > 1 ? parts[1] : null,
                            File = file,
                            FileType = fileType
                        };
                        Tracks.Add(track);
                        break;
                    case "INDEX":
                        if (track != null)
                        {
                            string[] index = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            int number = index.Length > 1 ? int.Parse(index[0]) : -1;
                            if (number == 0) track.Index00 = index[1];
                            else if (number == 1) track.Index01 = index[1];
                        }
                        break;
                }
            }
        }

        private static string Unquote(string value)
        {
            if (value.Length >= 2 && value[0] == '"')
            {
                int end = value.LastIndexOf('"');
                return end > 0 ? value.Substring(1, end - 1) : value.Substring(1);
            }
            return value;
        }
    }

    /// <summary>
    /// A TRACK block of a CUE sheet, with the FILE line it belongs to.
    /// </summary>
    public class Track
    {
        public int Number { get; set; }
        public string DataType { get; set; }
        public string Title { get; set; }
        public string Performer { get; set; }
        public string Songwriter { get; set; }
        public string File { get; set; }
        public string FileType { get; set; }
        public string Index00 { get; set; }
        public string Index01 { get; set; }
    }
}
