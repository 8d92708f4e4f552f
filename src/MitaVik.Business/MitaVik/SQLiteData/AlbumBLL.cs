/*
 * Finds an album's introduction text file and cover image in a folder, falling back once to the
 * parent folder, and then reads or stores them. GetAlbumIntroduction has GetIntroFile pick a .txt
 * file, then chooses a decoding from a UTF-8 check or the shared encoding detector.
 * ProcessFrontCover has GetFrontCover pick an image, filtered through GetAllImages and IsImage. It
 * then writes a 200 px wide JPEG thumbnail and a copy of the cover into folders under the
 * application's startup path, and returns the new random file names. The static folder paths are
 * computed once, when the type is first used.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using MitaVik.Business;
using Strings;

namespace MitaVik.SQLiteData
{
    /// <summary>
    /// All members are static, so the class keeps no per-instance state between calls.
    /// </summary>
    public class AlbumBLL
    {
        /// <summary>
        /// One detector instance is shared by every call to GetAlbumIntroduction.
        /// </summary>
        private static IdentifyEncoding identifyEncoding = new IdentifyEncoding();
        public static readonly string THUMB_FOLDER = StringTable.GetText35();
        public static readonly string ORIGINAL_FOLDER = StringTable.GetText36();
        /// <summary>
        /// Both actual folders are the StringTable folder names combined with
        /// Application.StartupPath; ProcessFrontCover writes into them with Save and File.Copy but
        /// never creates them.
        /// </summary>
        public static readonly string ACTUAL_THUMB_FOLDER = Path.Combine(Application.StartupPath, THUMB_FOLDER);
        public static readonly string ACTUAL_ORIGINAL_FOLDER = Path.Combine(Application.StartupPath, ORIGINAL_FOLDER);

        /// <summary>
        /// 获取专辑的介绍文件
        /// </summary>
        /// <param name="albumPath">专辑路径</param>
        /// <returns></returns>
        public static string GetAlbumIntroduction(string albumPath)
        {
            // Stays null when no text file is found and is set back to null on any exception, so
            // callers get null both for a missing introduction and for an unreadable one.
            string readMeText = null;

            try
            {
                string introductionFile = AlbumBLL.GetIntroFile(albumPath, true);
                if (!string.IsNullOrEmpty(introductionFile))
                {
                    // UTF8Checker is consulted first, and only files it rejects are passed to the
                    // encoding detector, whose reported name then goes to Encoding.GetEncoding.
                    if (UTF8Checker.IsUTF8(introductionFile))
                    {
                        readMeText = File.ReadAllText(introductionFile, Encoding.UTF8);
                    }
                    else
                    {
                        string encodedName = identifyEncoding.GetEncodingName(new FileInfo(introductionFile));
                        // When the detector reports UTF-8 but the strict check already failed, the
                        // file is read with the StringTable entry 0 encoding instead.
                        if (encodedName == "UTF-8")
                        {
                            readMeText = File.ReadAllText(introductionFile, Encoding.GetEncoding(StringTable.GetText0()));
                        }
                        else
                        {
                            // If Encoding.GetEncoding does not know the detector's name, the
                            // exception is caught below and the method returns null.
                            readMeText = File.ReadAllText(introductionFile, Encoding.GetEncoding(encodedName));
                        }

                    }
                }
            }
            catch
            {
                readMeText = null;
            }

            return readMeText;
        }

        /// <summary>
        /// 获取专辑的介绍文件
        /// </summary>
        /// <param name="fileDirectoryPath">文件路径</param>
        /// <param name="isSearchParent">如果当前目录没有找到，是否要查找父级目录</param>
        /// <returns></returns>
        public static string GetIntroFile(string fileDirectoryPath, bool isSearchParent)
        {
            // Only the top level of the folder is listed. Candidates are tried in a fixed
            // priority: a name equal to StringTable entry 20, then one equal to entry 21, then a
            // name containing 說明 or 说明, then the first file in the listing.
            string[] textFiles = Directory.GetFiles(fileDirectoryPath, "*.txt");

            foreach (string item in textFiles)
            {
                // Each pass scans the whole list, so a file that matches an earlier rule wins even
                // when a file matching a later rule comes first in the listing.
                if (Path.GetFileNameWithoutExtension(item).ToLower() == (StringTable.GetText20()))
                {
                    return item;
                }
            }

            foreach (string item in textFiles)
            {
                if (Path.GetFileNameWithoutExtension(item).ToLower() == (StringTable.GetText21()))
                {
                    return item;
                }
            }

            foreach (string item in textFiles)
            {
                string itemFileName = Path.GetFileNameWithoutExtension(item);
                if (itemFileName.Contains("說明") || itemFileName.Contains("说明"))
                {
                    return item;
                }
            }

            // Any .txt file is accepted as the last resort, so the parent folder is searched only
            // when this folder has no .txt files at all.
            if (textFiles.Length >= 1)
            {
                return textFiles[0];
            }

            if (isSearchParent)
            {
                DirectoryInfo parentDirectory = Directory.GetParent(fileDirectoryPath);
                if (parentDirectory != null)
                {
                    // Passing false limits the search to one level up, so the grandparent is never
                    // examined.
                    return GetIntroFile(parentDirectory.FullName, false);
                }
            }
            // An empty string, not null, means no file was found; GetAlbumIntroduction tests the
            // result with IsNullOrEmpty.
            return string.Empty;
        }

        /// <summary>
        /// 处理專輯封面逻辑。如果存在封面文件，就返回原始图像文件和缩略图的名称
        /// </summary>
        /// <param name="albumPath">專輯文件路径</param>
        /// <param name="copyFileName">返回处理好的原始图像文件名称</param>
        /// <param name="smallThumbFileName">返回处理好的缩略图文件名称</param>
        public static void ProcessFrontCover(string albumPath, out string copyFileName, out string smallThumbFileName)
        {
            // GetFrontCover runs before the try block, so an exception from listing the folder
            // reaches the caller instead of resetting the outputs.
            string imageFile = GetFrontCover(albumPath, true);
            // Both outputs start as null so they are assigned on every path, including when no
            // cover is found.
            copyFileName = null;
            smallThumbFileName = null;
            if (!string.IsNullOrEmpty(imageFile))
            {

                Image image = null;
                Bitmap copyOfImage = null;
                Bitmap copyOfImage2 = null;

                try
                {
                    image = Image.FromFile(imageFile);
                    // The thumbnail is scaled to 200 px wide with the aspect ratio kept. For
                    // example, 1000x800 becomes 200x160.
                    double ratio = image.Width * 1.0 / 200;

                    //寫縮略圖到磁盤上
                    copyOfImage = BitmapHelper.HighQualityCopyImage(image, (int)(image.Width / ratio), (int)(image.Height / ratio));
                    // The thumbnail always gets a fresh GUID name with its hyphens removed, which
                    // is 32 hex characters plus .jpg.
                    smallThumbFileName = Guid.NewGuid().ToString().Replace("-", string.Empty) + ".jpg";
                    copyOfImage.Save(Path.Combine(ACTUAL_THUMB_FOLDER, smallThumbFileName), ImageFormat.Jpeg);

                    // Only images larger than 960 px on both sides are re-encoded, at 720 px high.
                    // For example, 1440x1200 becomes 864x720. Smaller images are copied byte for
                    // byte with their own extension.
                    if (image.Width > 960 && image.Height > 960)
                    {
                        double ratio2 = image.Height * 1.0 / 720;
                        copyOfImage2 = BitmapHelper.HighQualityCopyImage(image, (int)(image.Width / ratio2), (int)(image.Height / ratio2));
                        copyFileName = Guid.NewGuid().ToString().Replace("-", string.Empty) + ".jpg";
                        EncoderParameter myEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                        EncoderParameters myEncoderParameters = new EncoderParameters(1);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                        // The encoder is chosen by its position in the list GetImageEncoders
                        // returns, not by MIME type.
                        copyOfImage2.Save(Path.Combine(ACTUAL_ORIGINAL_FOLDER, copyFileName), ImageCodecInfo.GetImageEncoders()[1], myEncoderParameters);
                    }
                    else
                    {
                        //不是大图，直接复制
                        copyFileName = Guid.NewGuid().ToString().Replace("-", string.Empty) + Path.GetExtension(imageFile);
                        // The copy keeps the source extension, so a small PNG cover stays a PNG
                        // file in the original folder.
                        File.Copy(imageFile, Path.Combine(ACTUAL_ORIGINAL_FOLDER, copyFileName));
                    }

                }
                catch
                {
                    // On any failure while loading, scaling or saving, both output names go back
                    // to null, so the caller sees no cover.
                    imageFile = string.Empty;
                    smallThumbFileName = null;
                    copyFileName = null;
                }
                finally
                {
                    // Disposing in finally releases the lock that Image.FromFile holds on the
                    // source file and frees both scaled copies, whether or not saving succeeded.
                    if (image != null)
                    {
                        image.Dispose();
                    }
                    if (copyOfImage != null)
                    {
                        copyOfImage.Dispose();
                    }
                    if (copyOfImage2 != null)
                    {
                        copyOfImage2.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// 当前目录指定文件是否存在“Cover”，如果不存在，会继续在上一级目录查找
        /// </summary>
        /// <param name="fileDirectoryPath">目录的路径</param>
        /// <param name="isSearchParent">如果当前目录没有找到，是否要查找父级目录</param>
        /// <returns></returns>
        public static string GetFrontCover(string fileDirectoryPath, bool isSearchParent)
        {
            // Only the top level of the folder is examined, and only files that IsImage accepts.
            List<string> imageFiles = GetAllImages(Directory.GetFiles(fileDirectoryPath));

            // Name checks are lower-cased substring tests in priority order: cover, then front,
            // then 封面, then StringTable entry 29. For example, with Back.jpg and Front_Cover.png
            // present, Front_Cover.png is chosen in this first pass because it contains cover.
            foreach (string item in imageFiles)
            {
                if (Path.GetFileNameWithoutExtension(item).ToLower().Contains("cover"))
                {
                    return item;
                }
            }

            foreach (string item in imageFiles)
            {
                if (Path.GetFileNameWithoutExtension(item).ToLower().Contains("front"))
                {
                    return item;
                }
            }

            foreach (string item in imageFiles)
            {
                if (Path.GetFileNameWithoutExtension(item).ToLower().Contains("封面"))
                {
                    return item;
                }
            }
            foreach (string item in imageFiles)
            {
                if (Path.GetFileNameWithoutExtension(item).ToLower().Contains(StringTable.GetText29()))
                {
                    return item;
                }
            }

            // As in GetIntroFile, any image is accepted before the parent is tried, and the parent
            // is searched with isSearchParent false, so only one level up.
            if (imageFiles.Count >= 1)
            {
                return imageFiles[0];
            }

            if (isSearchParent)
            {
                DirectoryInfo parentDirectory = Directory.GetParent(fileDirectoryPath);
                if (parentDirectory != null)
                {
                    return GetFrontCover(parentDirectory.FullName, false);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 从文件路径集合中获取所有图片
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        private static List<string> GetAllImages(string[] files)
        {
            // An image counts only if its extension, lower-cased, is one of six fixed values.
            List<string> images = new List<string>(10);
            foreach (string item in files)
            {
                // Path.GetExtension keeps the leading dot, so a.JPG gives .JPG, which IsImage
                // lower-cases to .jpg before comparing.
                if (IsImage(Path.GetExtension(item)))
                {
                    images.Add(item);
                }
            }
            return images;
        }

        /// <summary>
        /// 是否是图像
        /// </summary>
        /// <param name="extName"></param>
        /// <returns></returns>
        private static bool IsImage(string extName)
        {
            // Lower-casing uses the current culture, and each of the six comparisons is then an
            // exact string equality.
            extName = extName.ToLower();
            if (extName == StringTable.GetText30() || extName == ".jpg" || extName == StringTable.GetText31() || extName == StringTable.GetText32() || extName == StringTable.GetText33() || extName == StringTable.GetText34())
            {
                return true;
            }
            return false;
        }
    }
}
