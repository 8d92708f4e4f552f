/*
 * Holds one album's catalogue data as a mutable record: disc identifiers, path, title, performer,
 * genre, date, review, index type, cover file names, introduction, storage label and an optional
 * CueSharp CueSheet. The full constructor fills every scalar field from positional arguments, the
 * copy constructor clones another instance, and the parameterless one leaves the field defaults in
 * place. Properties are plain pass-throughs with no validation, so any value, including null or a
 * negative track count, is stored as given. The cue sheet is set only through its property, never
 * by a constructor.
 */
using System;
using CueSharp;

namespace MitaVik.Models
{
    /// <summary>
    /// 专辑模型
    /// </summary>
    public class AlbumModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public AlbumModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="albumID">专辑ID</param>
        /// <param name="albumCatalog">光盘识别号</param>
        /// <param name="albumSerialNumber">光盘序列号(SID)</param>
        /// <param name="albumPath">专辑路径</param>
        /// <param name="albumTitle">专辑标题(专辑名称)</param>
        /// <param name="albumPerformer">专辑演唱者</param>
        /// <param name="albumSongwriter">专辑词曲作者</param>
        /// <param name="albumTotalTrackNumber">专辑音轨总数量</param>
        /// <param name="albumGenre">专辑类型</param>
        /// <param name="albumDate">专辑发行日期(或录制日期)</param>
        /// <param name="albumDiscID">专辑CDDB唯一号(DISCID)</param>
        /// <param name="albumReview">专辑备注(备忘录)</param>
        /// <param name="albumIndexType">专辑索引类型</param>
        /// <param name="frontCoverName">专辑封面(正面)文件名</param>
        /// <param name="frontCoverOriginalName">专辑封面(正面)原文件名</param>
        /// <param name="backCoverName">专辑封面(反面)文件名</param>
        /// <param name="introduction">专辑简介</param>
        /// <param name="storageLabel">存储标签</param>
        public AlbumModel(Int64 albumID,
                            string albumCatalog,
                            string albumSerialNumber,
                            string albumPath,
                            string albumTitle,
                            string albumPerformer,
                            string albumSongwriter,
                            Int32 albumTotalTrackNumber,
                            string albumGenre,
                            string albumDate,
                            string albumDiscID,
                            string albumReview,
                            Int32? albumIndexType,
                            string frontCoverName,
                            string frontCoverOriginalName,
                            string backCoverName,
                            string introduction,
                            string storageLabel)
        {
            // Every field except the cue sheet is set here, so AlbumCueSheet stays null until it
            // is assigned separately.
            this._albumID = albumID;
            this._albumCatalog = albumCatalog;
            // Catalog and serial number are stored as strings exactly as passed, including null.
            this._albumSerialNumber = albumSerialNumber;
            this._albumPath = albumPath;
            this._albumTitle = albumTitle;
            this._albumPerformer = albumPerformer;
            this._albumSongwriter = albumSongwriter;
            // The total track count is a plain Int32, so it can never be null here, whereas the
            // track number on TrackModel is nullable.
            this._albumTotalTrackNumber = albumTotalTrackNumber;
            this._albumGenre = albumGenre;
            this._albumDate = albumDate;
            this._albumDiscID = albumDiscID;
            this._albumReview = albumReview;
            // albumIndexType is nullable; the values Constants.GetAlbumIndexTypeName names are
            // Constants.ByCUE (5) and Constants.Separate (10), and since that method takes a plain
            // Int32, a null here must be checked first because reading .Value on an empty Int32?
            // throws InvalidOperationException.
            this._albumIndexType = albumIndexType;
            // These three cover names match CoverModel's properties one for one, so a CoverModel's
            // values can be copied into an album by property assignment.
            this._frontCoverName = frontCoverName;
            this._frontCoverOriginalName = frontCoverOriginalName;
            this._backCoverName = backCoverName;
            this._introduction = introduction;
            this._storageLabel = storageLabel;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceModel">源模型</param>
        public AlbumModel(AlbumModel sourceModel)
        {
            // This copies field by field, and AlbumCueSheet is not copied, so the copy's cue sheet
            // is null. Strings are immutable, so sharing them with the source is harmless.
            _albumID = sourceModel._albumID;
            // Reads the source's private fields directly, which C# allows within the same class; a
            // null sourceModel throws NullReferenceException on this first line before anything is
            // copied.
            _albumCatalog = sourceModel._albumCatalog;
            _albumSerialNumber = sourceModel._albumSerialNumber;
            _albumPath = sourceModel._albumPath;
            _albumTitle = sourceModel._albumTitle;
            _albumPerformer = sourceModel._albumPerformer;
            _albumSongwriter = sourceModel._albumSongwriter;
            _albumTotalTrackNumber = sourceModel._albumTotalTrackNumber;
            _albumGenre = sourceModel._albumGenre;
            _albumDate = sourceModel._albumDate;
            _albumDiscID = sourceModel._albumDiscID;
            _albumReview = sourceModel._albumReview;
            // Int32? is a value type, so the copy's index type is independent of the source's.
            _albumIndexType = sourceModel._albumIndexType;
            _frontCoverName = sourceModel._frontCoverName;
            _frontCoverOriginalName = sourceModel._frontCoverOriginalName;
            _backCoverName = sourceModel._backCoverName;
            _introduction = sourceModel._introduction;
            _storageLabel = sourceModel._storageLabel;
        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

        /// <summary>
        /// Defaults to 0 with the parameterless constructor; TrackModel carries an AlbumID property
        /// of the same name and type.
        /// </summary>
        private Int64 _albumID = 0;
        /// <summary>
        /// 专辑ID
        /// </summary>
        public Int64 AlbumID
        {
            get { return _albumID; }
            set { _albumID = value; }
        }

        /// <summary>
        /// Catalog, serial number, songwriter, genre, date, disc ID, review, cover names and
        /// introduction default to null, so each may be absent on a default-built album.
        /// </summary>
        private string _albumCatalog = null;
        /// <summary>
        /// 光盘识别号
        /// </summary>
        public string AlbumCatalog
        {
            get { return _albumCatalog; }
            set { _albumCatalog = value; }
        }

        private string _albumSerialNumber = null;
        /// <summary>
        /// 光盘序列号(SID)
        /// </summary>
        public string AlbumSerialNumber
        {
            get { return _albumSerialNumber; }
            set { _albumSerialNumber = value; }
        }

        /// <summary>
        /// Path, title, performer and storage label default to string.Empty while the other strings
        /// default to null, so code reading a default-built model must handle both.
        /// </summary>
        private string _albumPath = string.Empty;
        /// <summary>
        /// 专辑路径
        /// </summary>
        public string AlbumPath
        {
            get { return _albumPath; }
            set { _albumPath = value; }
        }

        private string _albumTitle = string.Empty;
        /// <summary>
        /// 专辑标题(专辑名称)
        /// </summary>
        public string AlbumTitle
        {
            get { return _albumTitle; }
            set { _albumTitle = value; }
        }

        private string _albumPerformer = string.Empty;
        /// <summary>
        /// 专辑演唱者
        /// </summary>
        public string AlbumPerformer
        {
            get { return _albumPerformer; }
            set { _albumPerformer = value; }
        }

        private string _albumSongwriter = null;
        /// <summary>
        /// 专辑词曲作者
        /// </summary>
        public string AlbumSongwriter
        {
            get { return _albumSongwriter; }
            set { _albumSongwriter = value; }
        }

        /// <summary>
        /// Defaults to 0 and accepts any Int32; no check ties it to the number of tracks actually
        /// stored.
        /// </summary>
        private Int32 _albumTotalTrackNumber = 0;
        /// <summary>
        /// 专辑音轨总数量
        /// </summary>
        public Int32 AlbumTotalTrackNumber
        {
            get { return _albumTotalTrackNumber; }
            set { _albumTotalTrackNumber = value; }
        }

        private string _albumGenre = null;
        /// <summary>
        /// 专辑类型
        /// </summary>
        public string AlbumGenre
        {
            get { return _albumGenre; }
            set { _albumGenre = value; }
        }

        private string _albumDate = null;
        /// <summary>
        /// 专辑发行日期(或录制日期)
        /// </summary>
        public string AlbumDate
        {
            get { return _albumDate; }
            set { _albumDate = value; }
        }

        private string _albumDiscID = null;
        /// <summary>
        /// 专辑CDDB唯一号(DISCID)
        /// </summary>
        public string AlbumDiscID
        {
            get { return _albumDiscID; }
            set { _albumDiscID = value; }
        }

        private string _albumReview = null;
        /// <summary>
        /// 专辑备注(备忘录)
        /// </summary>
        public string AlbumReview
        {
            get { return _albumReview; }
            set { _albumReview = value; }
        }

        /// <summary>
        /// null means no index type has been set; the named values are Constants.ByCUE (5) and
        /// Constants.Separate (10), and any other number maps to an empty name.
        /// </summary>
        private Int32? _albumIndexType = null;
        /// <summary>
        /// 专辑索引类型
        /// </summary>
        public Int32? AlbumIndexType
        {
            get { return _albumIndexType; }
            set { _albumIndexType = value; }
        }

        private string _frontCoverName = null;
        /// <summary>
        /// 专辑封面(正面)文件名
        /// </summary>
        public string FrontCoverName
        {
            get { return _frontCoverName; }
            set { _frontCoverName = value; }
        }

        private string _frontCoverOriginalName = null;
        /// <summary>
        /// 专辑封面(正面)原文件名
        /// </summary>
        public string FrontCoverOriginalName
        {
            get { return _frontCoverOriginalName; }
            set { _frontCoverOriginalName = value; }
        }

        private string _backCoverName = null;
        /// <summary>
        /// 专辑封面(反面)文件名
        /// </summary>
        public string BackCoverName
        {
            get { return _backCoverName; }
            set { _backCoverName = value; }
        }

        /// <summary>
        /// Introduction exists only on AlbumModel; TrackModel has no matching field, so this text
        /// is not carried onto tracks.
        /// </summary>
        private string _introduction = null;
        /// <summary>
        /// 专辑简介
        /// </summary>
        public string Introduction
        {
            get { return _introduction; }
            set { _introduction = value; }
        }

        private string _storageLabel = string.Empty;
        /// <summary>
        /// 存储标签
        /// </summary>
        public string StorageLabel
        {
            get { return _storageLabel; }
            set { _storageLabel = value; }
        }

        /// <summary>
        /// Holds a reference to a CueSharp CueSheet; the setter stores that reference, so changes
        /// made to the sheet through other references show here too, and neither constructor sets
        /// it.
        /// </summary>
        private CueSheet _albumCueSheet = null;
        /// <summary>
        /// 专辑CUE数据
        /// </summary>
        public CueSheet AlbumCueSheet
        {
            get { return _albumCueSheet; }
            set { _albumCueSheet = value; }
        }

        #endregion ---- 入口参数 ----
    }
}
