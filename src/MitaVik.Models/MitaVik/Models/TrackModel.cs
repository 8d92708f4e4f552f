/*
 * Holds one track together with a flat copy of its album's data, so a single object carries both
 * the track's own fields (title, number, performer, songwriter, file, type, extension, duration,
 * data type, two index values) and the album's identifiers, descriptions, cover names, storage
 * label and ID. The full constructor takes 29 positional arguments, the copy constructor
 * duplicates every field, and the parameterless constructor leaves the defaults. Unlike AlbumModel
 * it has no introduction and no cue sheet, and its album ID is the last constructor argument
 * rather than the first. Each track holds its own album values; nothing here keeps them in step
 * with an AlbumModel.
 */
using System;

namespace MitaVik.Models
{
    /// <summary>
    /// 音轨模型
    /// </summary>
    public class TrackModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public TrackModel()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="trackID">音轨ID</param>
        /// <param name="trackTitle">音轨标题(音轨名称)</param>
        /// <param name="trackNumber">音轨编号</param>
        /// <param name="trackPerformer">音轨演唱者</param>
        /// <param name="trackSongwriter">音轨词曲作者</param>
        /// <param name="trackFile">音轨文件</param>
        /// <param name="trackFileType">音轨文件类型</param>
        /// <param name="trackFileExtension">音轨文件扩展名</param>
        /// <param name="trackDuration">音轨持续时间</param>
        /// <param name="trackDataType">音轨数据类型</param>
        /// <param name="trackIndex00">音轨索引00</param>
        /// <param name="trackIndex01">音轨索引01</param>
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
        /// <param name="storageLabel">存储标签</param>
        public TrackModel(Int64 trackID,
                            string trackTitle,
                            Int32? trackNumber,
                            string trackPerformer,
                            string trackSongwriter,
                            string trackFile,
                            string trackFileType,
                            string trackFileExtension,
                            string trackDuration,
                            string trackDataType,
                            string trackIndex00,
                            string trackIndex01,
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
                            string storageLabel,
                            Int64 albumID)
        {
            // Assigns in parameter order; most arguments are strings, so a caller that shifts one
            // position still compiles and puts, say, a file name into the performer field. Check
            // call sites against this order when adding or removing a parameter.
            this._trackID = trackID;
            this._trackTitle = trackTitle;
            // trackNumber is nullable, so a track may have no number, while albumTotalTrackNumber
            // below is a plain Int32 that cannot be null.
            this._trackNumber = trackNumber;
            this._trackPerformer = trackPerformer;
            this._trackSongwriter = trackSongwriter;
            this._trackFile = trackFile;
            this._trackFileType = trackFileType;
            this._trackFileExtension = trackFileExtension;
            // Duration is kept as a string; nothing here parses or checks its format.
            this._trackDuration = trackDuration;
            this._trackDataType = trackDataType;
            // Both index values are stored as strings exactly as given; no conversion to a time or
            // frame count happens in this class.
            this._trackIndex00 = trackIndex00;
            this._trackIndex01 = trackIndex01;
            // The album fields from here on mirror AlbumModel's properties of the same names,
            // except that Introduction and AlbumCueSheet have no counterpart.
            this._albumCatalog = albumCatalog;
            this._albumSerialNumber = albumSerialNumber;
            this._albumPath = albumPath;
            this._albumTitle = albumTitle;
            this._albumPerformer = albumPerformer;
            this._albumSongwriter = albumSongwriter;
            this._albumTotalTrackNumber = albumTotalTrackNumber;
            this._albumGenre = albumGenre;
            this._albumDate = albumDate;
            this._albumDiscID = albumDiscID;
            this._albumReview = albumReview;
            // A null index type must be checked before calling Constants.GetAlbumIndexTypeName,
            // which takes a plain Int32; reading .Value on a null Int32? throws
            // InvalidOperationException.
            this._albumIndexType = albumIndexType;
            this._frontCoverName = frontCoverName;
            this._frontCoverOriginalName = frontCoverOriginalName;
            this._backCoverName = backCoverName;
            this._storageLabel = storageLabel;
            // albumID comes last here but first in AlbumModel's constructor, so code that builds
            // both from one source must not assume the same argument order.
            this._albumID = albumID;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sourceModel">源模型</param>
        public TrackModel(TrackModel sourceModel)
        {
            // Reads the source's private fields, which C# permits inside the same class; a null
            // sourceModel throws NullReferenceException on this line before anything is copied.
            _trackID = sourceModel._trackID;
            _trackTitle = sourceModel._trackTitle;
            // Copying an Int32? copies its value, so the copy's track number stays independent of
            // the source's.
            _trackNumber = sourceModel._trackNumber;
            _trackPerformer = sourceModel._trackPerformer;
            _trackSongwriter = sourceModel._trackSongwriter;
            _trackFile = sourceModel._trackFile;
            _trackFileType = sourceModel._trackFileType;
            _trackFileExtension = sourceModel._trackFileExtension;
            _trackDuration = sourceModel._trackDuration;
            _trackDataType = sourceModel._trackDataType;
            _trackIndex00 = sourceModel._trackIndex00;
            _trackIndex01 = sourceModel._trackIndex01;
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
            _albumIndexType = sourceModel._albumIndexType;
            _frontCoverName = sourceModel._frontCoverName;
            _frontCoverOriginalName = sourceModel._frontCoverOriginalName;
            _backCoverName = sourceModel._backCoverName;
            _storageLabel = sourceModel._storageLabel;
            // Each of the 29 fields is copied in the same order the full constructor assigns them,
            // which makes a missing line easy to spot when a field is added.
            _albumID = sourceModel._albumID;
        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

        /// <summary>
        /// TrackID and AlbumID both default to 0 with the parameterless constructor, so 0 is what
        /// an unset ID reads as.
        /// </summary>
        private Int64 _trackID = 0;
        /// <summary>
        /// 音轨ID
        /// </summary>
        public Int64 TrackID
        {
            get { return _trackID; }
            set { _trackID = value; }
        }

        /// <summary>
        /// Track title, performer, file and duration, plus album path, title, performer and storage
        /// label, default to string.Empty; every other string field defaults to null, so code
        /// handling a default-built track must allow for both.
        /// </summary>
        private string _trackTitle = string.Empty;
        /// <summary>
        /// 音轨标题(音轨名称)
        /// </summary>
        public string TrackTitle
        {
            get { return _trackTitle; }
            set { _trackTitle = value; }
        }

        /// <summary>
        /// null means the track has no number; code comparing or sorting by number must handle that
        /// case, since a relational comparison between Int32? values yields false when either is
        /// null.
        /// </summary>
        private Int32? _trackNumber = null;
        /// <summary>
        /// 音轨编号
        /// </summary>
        public Int32? TrackNumber
        {
            get { return _trackNumber; }
            set { _trackNumber = value; }
        }

        private string _trackPerformer = string.Empty;
        /// <summary>
        /// 音轨演唱者
        /// </summary>
        public string TrackPerformer
        {
            get { return _trackPerformer; }
            set { _trackPerformer = value; }
        }

        private string _trackSongwriter = null;
        /// <summary>
        /// 音轨词曲作者
        /// </summary>
        public string TrackSongwriter
        {
            get { return _trackSongwriter; }
            set { _trackSongwriter = value; }
        }

        /// <summary>
        /// Holds the file reference as given; this class does not combine it with AlbumPath or
        /// check that the file exists.
        /// </summary>
        private string _trackFile = string.Empty;
        /// <summary>
        /// 音轨文件
        /// </summary>
        public string TrackFile
        {
            get { return _trackFile; }
            set { _trackFile = value; }
        }

        private string _trackFileType = null;
        /// <summary>
        /// 音轨文件类型
        /// </summary>
        public string TrackFileType
        {
            get { return _trackFileType; }
            set { _trackFileType = value; }
        }

        /// <summary>
        /// Extension and file type are stored separately, and nothing here keeps them consistent
        /// with TrackFile.
        /// </summary>
        private string _trackFileExtension = null;
        /// <summary>
        /// 音轨文件扩展名
        /// </summary>
        public string TrackFileExtension
        {
            get { return _trackFileExtension; }
            set { _trackFileExtension = value; }
        }

        private string _trackDuration = string.Empty;
        /// <summary>
        /// 音轨持续时间
        /// </summary>
        public string TrackDuration
        {
            get { return _trackDuration; }
            set { _trackDuration = value; }
        }

        /// <summary>
        /// Defaults to null and is stored as free text; no check ties it to a fixed set of values.
        /// </summary>
        private string _trackDataType = null;
        /// <summary>
        /// 音轨数据类型
        /// </summary>
        public string TrackDataType
        {
            get { return _trackDataType; }
            set { _trackDataType = value; }
        }

        /// <summary>
        /// Both index fields default to null, so a track built without them reads as having no
        /// index values rather than empty ones.
        /// </summary>
        private string _trackIndex00 = null;
        /// <summary>
        /// 音轨索引00
        /// </summary>
        public string TrackIndex00
        {
            get { return _trackIndex00; }
            set { _trackIndex00 = value; }
        }

        private string _trackIndex01 = null;
        /// <summary>
        /// 音轨索引01
        /// </summary>
        public string TrackIndex01
        {
            get { return _trackIndex01; }
            set { _trackIndex01 = value; }
        }

        private string _albumCatalog = null;
        /// <summary>
        /// 光盘识别号
        /// </summary>
        public string AlbumCatalog
        {
            get { return _albumCatalog; }
            set { _albumCatalog = value; }
        }

        /// <summary>
        /// Catalog and serial number default to null here, as they do on AlbumModel.
        /// </summary>
        private string _albumSerialNumber = null;
        /// <summary>
        /// 光盘序列号(SID)
        /// </summary>
        public string AlbumSerialNumber
        {
            get { return _albumSerialNumber; }
            set { _albumSerialNumber = value; }
        }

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
        /// Defaults to 0; unlike TrackNumber it cannot be null, so 0 is how an unset total shows.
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

        /// <summary>
        /// The disc ID is held as a string, so any leading zeros or letters in it are kept exactly
        /// as given.
        /// </summary>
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
        /// null when unset; the named values are Constants.ByCUE (5) and Constants.Separate (10).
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

        /// <summary>
        /// These three cover names match CoverModel's properties, so a track's cover names can be
        /// filled from a CoverModel field by field.
        /// </summary>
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
        /// Defaults to string.Empty, as AlbumModel.StorageLabel does.
        /// </summary>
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
        /// Holds the album's ID alongside the copied album fields and is assigned last in both
        /// constructors.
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

        #endregion ---- 入口参数 ----
    }
}
