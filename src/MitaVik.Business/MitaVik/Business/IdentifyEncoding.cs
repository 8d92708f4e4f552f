/*
 * Detects a text file's encoding with UtfUnknown and returns a name for Encoding.GetEncoding, or
 * null when nothing is detected.
 */
using System.IO;
using UtfUnknown;

namespace MitaVik.Business
{
    /// <summary>
    /// 识别文本文件的编码
    /// </summary>
    public class IdentifyEncoding
    {
        /// <summary>
        /// 返回文件编码的名称（可用于Encoding.GetEncoding），UTF-8时返回“UTF-8”，无法识别时返回null
        /// </summary>
        public string GetEncodingName(FileInfo file)
        {
            DetectionDetail detected = CharsetDetector.DetectFromFile(file.FullName).Detected;
            if (detected == null)
            {
                return null;
            }
            // Code page 65001 is UTF-8, so it is reported by that fixed name instead of the
            // detector's own name.
            if (detected.Encoding != null && detected.Encoding.CodePage == 65001)
            {
                return "UTF-8";
            }
            return detected.EncodingName;
        }
    }
}
