/*
 * Holds the three cover file names of an album, front, original front and back, each defaulting to
 * null and named like the matching properties on AlbumModel and TrackModel. It has only a
 * parameterless constructor, so every value is set through its properties, and the setters store
 * whatever is given, null included.
 */
namespace MitaVik.Models
{
    /// <summary>
    /// 专辑封面模型
    /// </summary>
    public class CoverModel
    {
        #region ---- 构造函数 ----

        /// <summary>
        /// 构造函数
        /// </summary>
        public CoverModel()
        {

        }

        #endregion ---- 构造函数 ----

        #region ---- 入口参数 ----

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

        #endregion ---- 入口参数 ----
    }
}
