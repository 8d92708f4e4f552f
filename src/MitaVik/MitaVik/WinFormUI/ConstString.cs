/*
 * Holds shared string constants: the opening, closing and full form of a UTF-8 XML declaration,
 * four names that go with a CheckVersion root element, and a long and a one-character column name.
 */
namespace MitaVik.WinFormUI
{
    /// <summary>
    /// 常量字符串
    /// </summary>
    internal static class ConstString
    {
        public const string XML_TAG_BEGIN_WITH = "<?xml";
        public const string XML_TAG_END = "?>";
        public const string XML_TAG_HEADER = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        public const string CHECK_VERSION_ROOT = "CheckVersion";
        public const string LATEST_VERSION_DATE = "LatestVersionDate";
        public const string LATEST_VERSION_DOWNLOAD_URI = "LatestVersionDownloadUri";
        public const string FORCE_UPDATE = "ForceUpdate";

        public const string COL_SUM_NAME_LONG = "TrackID";
        public const string COL_SUM_NAME_SINGLE = "0";
    }
}
