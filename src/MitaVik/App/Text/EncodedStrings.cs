/*
 * Supplies fixed text through parameterless static methods, each returning one string literal with
 * no state, lookup or formatting, so every call gives the same value. Several values repeat names
 * defined elsewhere in this code, such as the database file name, the LIKE escape character and
 * TrackInfo and AlbumInfo column names, so they must change together with those originals. The
 * rest are identifier-style names, all-caps identifiers, encoding names, program names, file names
 * and a composite format string.
 */
namespace App.Text
{
    /// <summary>
    /// 程序使用的字符串
    /// </summary>
    internal static class EncodedStrings
    {
        /// <summary>
        /// Returns an identifier-style name with a leading underscore; like the other names here,
        /// it is only text and refers to nothing by itself.
        /// </summary>
        public static string GetString19()
        {
            return "_btnCancel";
        }

        /// <summary>
        /// In WinForms resource data, $this is the entry name for the root component, the form
        /// itself.
        /// </summary>
        public static string GetString23()
        {
            return "$this";
        }

        /// <summary>
        /// The same character that CommonDAL.SqliteEscape escapes with and that the ESCAPE clause
        /// in TrackDAL's search declares; if one changes, the others must match.
        /// </summary>
        public static string GetString30()
        {
            return "/";
        }

        public static string GetString35()
        {
            return "";
        }

        /// <summary>
        /// Matches the TrackInfo key column, which CommonDAL.Query copies into the TrackModel
        /// property of the same name.
        /// </summary>
        public static string GetString36()
        {
            return "TrackID";
        }

        public static string GetString37()
        {
            return "0";
        }

        /// <summary>
        /// The text 1.0, equal to GetString50 but a separate literal, so editing one leaves the
        /// other unchanged.
        /// </summary>
        public static string GetString46()
        {
            return "1.0";
        }

        /// <summary>
        /// A character encoding name in the same form that IdentifyEncoding.GetEncodingName returns
        /// for Encoding.GetEncoding.
        /// </summary>
        public static string GetString47()
        {
            return "gb2312";
        }

        /// <summary>
        /// Same text as CommonDAL.DATABASE_FILE_NAME; the two are separate constants, so renaming
        /// the database file means changing both.
        /// </summary>
        public static string GetString48()
        {
            return "MitaVik.db";
        }

        /// <summary>
        /// Returns an absolute http address as plain text; nothing is fetched or checked here.
        /// </summary>
        public static string GetString49()
        {
            return "http://update.mitavik.example/MitaVik/CheckVersion.xml";
        }

        public static string GetString50()
        {
            return "1.0";
        }

        public static string GetString51()
        {
            return "Alipay";
        }

        /// <summary>
        /// A name ending in Item, like ForwardItem and the Move names below.
        /// </summary>
        public static string GetString52()
        {
            return "BackItem";
        }

        /// <summary>
        /// The first of the all-caps identifiers; they are returned exactly as written, so anything
        /// compared with them must use the same spelling and case.
        /// </summary>
        public static string GetString53()
        {
            return "COMMOM_SOFTWARE_NAME";
        }

        /// <summary>
        /// The DGTRACKS_HEADER_TEXT_ identifiers through GetString61 name the same fields as
        /// TrackView columns: album path, duration, file extension, front cover, performer, storage
        /// label, track number and track title.
        /// </summary>
        public static string GetString54()
        {
            return "DGTRACKS_HEADER_TEXT_ALBUM_PATH";
        }

        public static string GetString55()
        {
            return "DGTRACKS_HEADER_TEXT_DURATION";
        }

        public static string GetString56()
        {
            return "DGTRACKS_HEADER_TEXT_FILE_EXTENTION";
        }

        public static string GetString57()
        {
            return "DGTRACKS_HEADER_TEXT_FRONT_COVER";
        }

        public static string GetString58()
        {
            return "DGTRACKS_HEADER_TEXT_PERFORMER";
        }

        public static string GetString59()
        {
            return "DGTRACKS_HEADER_TEXT_STORAGE_LABEL";
        }

        public static string GetString60()
        {
            return "DGTRACKS_HEADER_TEXT_TRACK_NUMBER";
        }

        public static string GetString61()
        {
            return "DGTRACKS_HEADER_TEXT_TRACK_TITLE";
        }

        /// <summary>
        /// A single plain word rather than an all-caps identifier, like Help and Readme below.
        /// </summary>
        public static string GetString62()
        {
            return "Donate";
        }

        public static string GetString63()
        {
            return "ForwardItem";
        }

        public static string GetString64()
        {
            return "Help";
        }

        public static string GetString65()
        {
            return "LBLINPUTTIPS_TEXT_DELETE_TIPS";
        }

        public static string GetString66()
        {
            return "LBLINPUTTIPS_TEXT_INDEX_TIPS";
        }

        public static string GetString67()
        {
            return "MainIcon";
        }

        /// <summary>
        /// The MEXBOX_ identifiers run through GetString74, and the last three share the
        /// MEXBOX_TITLE_ prefix.
        /// </summary>
        public static string GetString68()
        {
            return "MEXBOX_ASK_FOR_UPDATE_TIPS";
        }

        public static string GetString69()
        {
            return "MEXBOX_CAN_NOT_OPEN_IMAGE";
        }

        public static string GetString70()
        {
            return "MEXBOX_CONFIRM_DELETE";
        }

        public static string GetString71()
        {
            return "MEXBOX_README_TIPS";
        }

        public static string GetString72()
        {
            return "MEXBOX_TITLE_CONFIRM";
        }

        public static string GetString73()
        {
            return "MEXBOX_TITLE_MESSAGE";
        }

        public static string GetString74()
        {
            return "MEXBOX_TITLE_WARNING";
        }

        /// <summary>
        /// These five Move names differ only after Move; each is its own literal, so no shared
        /// prefix exists to change in one place.
        /// </summary>
        public static string GetString75()
        {
            return "MoveCurrentItem";
        }

        public static string GetString76()
        {
            return "MoveFirstItem";
        }

        public static string GetString77()
        {
            return "MoveLastItem";
        }

        public static string GetString78()
        {
            return "MoveNextItem";
        }

        public static string GetString79()
        {
            return "MovePreviousItem";
        }

        /// <summary>
        /// A bare name without extension, while GetString151 returns the same name with .png.
        /// </summary>
        public static string GetString80()
        {
            return "NoPhoto";
        }

        /// <summary>
        /// A bare name without extension, while GetString150 returns it with .txt.
        /// </summary>
        public static string GetString81()
        {
            return "Readme";
        }

        public static string GetString82()
        {
            return "SearchItem";
        }

        public static string GetString83()
        {
            return "SearchOptionItem";
        }

        /// <summary>
        /// The TSSLSTATUS_TEXT_ identifiers run from here through GetString103, one per method, so
        /// the set is fixed at compile time.
        /// </summary>
        public static string GetString84()
        {
            return "TSSLSTATUS_TEXT_AUDIO_FILES_NOT_IN_CUES_FOUND";
        }

        public static string GetString85()
        {
            return "TSSLSTATUS_TEXT_CANCELED";
        }

        public static string GetString86()
        {
            return "TSSLSTATUS_TEXT_CANNOT_FIND_AUDIO_FILES_NOT_IN_CUES";
        }

        public static string GetString87()
        {
            return "TSSLSTATUS_TEXT_CUE_FOUND";
        }

        public static string GetString88()
        {
            return "TSSLSTATUS_TEXT_DELETING";
        }

        public static string GetString89()
        {
            return "TSSLSTATUS_TEXT_DIRECTORY_NOT_EXIST";
        }

        public static string GetString90()
        {
            return "TSSLSTATUS_TEXT_FILE_NOT_EXIST";
        }

        public static string GetString91()
        {
            return "TSSLSTATUS_TEXT_FINDING_AUDIO_FILES_NOT_IN_CUES";
        }

        public static string GetString92()
        {
            return "TSSLSTATUS_TEXT_LOCATING";
        }

        public static string GetString93()
        {
            return "TSSLSTATUS_TEXT_NO_ASSOCIATE_PROGRAMS";
        }

        public static string GetString94()
        {
            return "TSSLSTATUS_TEXT_NO_DATA";
        }

        public static string GetString95()
        {
            return "TSSLSTATUS_TEXT_NO_TRACK_IN_CUES_INDEXED";
        }

        public static string GetString96()
        {
            return "TSSLSTATUS_TEXT_PALY";
        }

        public static string GetString97()
        {
            return "TSSLSTATUS_TEXT_READY";
        }

        public static string GetString98()
        {
            return "TSSLSTATUS_TEXT_SEARCHING";
        }

        public static string GetString99()
        {
            return "TSSLSTATUS_TEXT_TRACK_DELETED";
        }

        public static string GetString100()
        {
            return "TSSLSTATUS_TEXT_TRACK_FOUND";
        }

        public static string GetString101()
        {
            return "TSSLSTATUS_TEXT_TRACK_IN_CUES_INDEXED";
        }

        public static string GetString102()
        {
            return "TSSLSTATUS_TEXT_TRACK_NOT_IN_CUES_INDEXED";
        }

        public static string GetString103()
        {
            return "TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL";
        }

        /// <summary>
        /// A TTPHELP_TEXT_ identifier, the only one with that prefix here.
        /// </summary>
        public static string GetString104()
        {
            return "TTPHELP_TEXT_HELP";
        }

        /// <summary>
        /// Identifier-style names follow from butBack to HistoryComboBox, using the but, tb and btn
        /// prefixes.
        /// </summary>
        public static string GetString105()
        {
            return "butBack";
        }

        public static string GetString106()
        {
            return "butForward";
        }

        public static string GetString107()
        {
            return "tbSearch";
        }

        public static string GetString108()
        {
            return "btnSearch";
        }

        /// <summary>
        /// The Chinese word for search, returned as display text itself rather than as an
        /// identifier.
        /// </summary>
        public static string GetString109()
        {
            return "搜索";
        }

        public static string GetString110()
        {
            return "btnSearchOption";
        }

        public static string GetString111()
        {
            return "HistoryComboBox";
        }

        /// <summary>
        /// From here to GetString122 several values match AlbumInfo and TrackView column names
        /// exactly; CommonDAL.Query maps columns to properties by exact name, so their spelling
        /// must stay in step.
        /// </summary>
        public static string GetString112()
        {
            return "FrontCoverName";
        }

        public static string GetString113()
        {
            return "AlbumTitle";
        }

        public static string GetString114()
        {
            return "AlbumPerformer";
        }

        public static string GetString115()
        {
            return "AlbumCatalog";
        }

        /// <summary>
        /// A string.Format pattern that puts two arguments on separate lines joined by CR LF:
        /// arguments A and B give A, a line break, then B.
        /// </summary>
        public static string GetString116()
        {
            return "{0}\r\n{1}";
        }

        public static string GetString117()
        {
            return "AlbumID";
        }

        /// <summary>
        /// A bare executable name with no folder.
        /// </summary>
        public static string GetString118()
        {
            return "notepad.exe";
        }

        public static string GetString119()
        {
            return "FrontCoverOriginalName";
        }

        public static string GetString120()
        {
            return "StorageLabel";
        }

        public static string GetString121()
        {
            return "http://www.mitavik.example/donate.html";
        }

        public static string GetString122()
        {
            return "AlbumPath";
        }

        /// <summary>
        /// With the next two values this forms explorer.exe /select,"path", the Windows Explorer
        /// switch that opens a folder with that item selected; GetString125 supplies the closing
        /// quote.
        /// </summary>
        public static string GetString123()
        {
            return "explorer.exe";
        }

        public static string GetString124()
        {
            return "/select,\"";
        }

        public static string GetString125()
        {
            return "\"";
        }

        /// <summary>
        /// Underscore-prefixed names follow through GetString146, then frmMain; each is returned as
        /// text only.
        /// </summary>
        public static string GetString126()
        {
            return "_indexFolderButton";
        }

        public static string GetString127()
        {
            return "_data";
        }

        /// <summary>
        /// The same name as GetString127 with _Menu appended, kept as a separate literal.
        /// </summary>
        public static string GetString128()
        {
            return "_data_Menu";
        }

        public static string GetString129()
        {
            return "_copySelectedItem";
        }

        public static string GetString130()
        {
            return "_deleteChoicedItem";
        }

        public static string GetString131()
        {
            return "_serverPositionItem";
        }

        public static string GetString132()
        {
            return "_playImportedChoicedItem";
        }

        public static string GetString133()
        {
            return "_albumIntroductionItem";
        }

        public static string GetString134()
        {
            return "_viewOriginalCoverItem";
        }

        public static string GetString135()
        {
            return "_showSelectedAlbumItem";
        }

        public static string GetString136()
        {
            return "_gotoMediaPlayer";
        }

        public static string GetString137()
        {
            return "_statusStrip";
        }

        public static string GetString138()
        {
            return "_statusLabel";
        }

        public static string GetString139()
        {
            return "_progressBar";
        }

        public static string GetString140()
        {
            return "_folderSearchBrowser";
        }

        public static string GetString141()
        {
            return "_cleanIndexButton";
        }

        public static string GetString142()
        {
            return "_cleanAllButton";
        }

        public static string GetString143()
        {
            return "_groupBox";
        }

        public static string GetString144()
        {
            return "_searchHistoryComboBox";
        }

        public static string GetString145()
        {
            return "_picDonate";
        }

        /// <summary>
        /// A dotted control.Property name, the form WinForms resource entries use for a single
        /// control's property.
        /// </summary>
        public static string GetString146()
        {
            return "_picDonate.ToolTip";
        }

        public static string GetString147()
        {
            return "frmMain";
        }

        /// <summary>
        /// Another encoding name, in the same form as GetString47's.
        /// </summary>
        public static string GetString148()
        {
            return "big5";
        }

        /// <summary>
        /// A digit returned as a string, so a numeric comparison needs parsing first.
        /// </summary>
        public static string GetString149()
        {
            return "1";
        }

        public static string GetString150()
        {
            return "Readme.txt";
        }

        public static string GetString151()
        {
            return "NoPhoto.png";
        }

        /// <summary>
        /// From here through GetString172, apart from GetString168, the values repeat column names
        /// from TrackDAL's TRACK_COLUMNS and AlbumDAL's ALBUM_COLUMNS, so renaming a column means
        /// renaming it here too.
        /// </summary>
        public static string GetString152()
        {
            return "TrackSongwriter";
        }

        public static string GetString153()
        {
            return "TrackFile";
        }

        public static string GetString154()
        {
            return "TrackFileType";
        }

        public static string GetString155()
        {
            return "TrackDataType";
        }

        public static string GetString156()
        {
            return "TrackIndex00";
        }

        public static string GetString157()
        {
            return "TrackIndex01";
        }

        public static string GetString158()
        {
            return "AlbumSerialNumber";
        }

        public static string GetString159()
        {
            return "AlbumSongwriter";
        }

        public static string GetString160()
        {
            return "AlbumTotalTrackNumber";
        }

        public static string GetString161()
        {
            return "AlbumGenre";
        }

        public static string GetString162()
        {
            return "AlbumDate";
        }

        public static string GetString163()
        {
            return "AlbumDiscID";
        }

        public static string GetString164()
        {
            return "AlbumReview";
        }

        public static string GetString165()
        {
            return "AlbumIndexType";
        }

        public static string GetString166()
        {
            return "BackCoverName";
        }

        public static string GetString167()
        {
            return "TrackNumber";
        }

        /// <summary>
        /// Used as a .NET custom numeric format, 00 pads to at least two digits, so 7 becomes 07.
        /// </summary>
        public static string GetString168()
        {
            return "00";
        }

        public static string GetString169()
        {
            return "TrackTitle";
        }

        public static string GetString170()
        {
            return "TrackPerformer";
        }

        public static string GetString171()
        {
            return "TrackDuration";
        }

        public static string GetString172()
        {
            return "TrackFileExtension";
        }

        /// <summary>
        /// The last all-caps identifier, returned as text like the others.
        /// </summary>
        public static string GetString173()
        {
            return "USA_LANG";
        }
    }
}
