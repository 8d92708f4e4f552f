/*
 * Redraws an image into a new Bitmap of the given size with all four Graphics quality settings at
 * their highest; the caller owns and disposes the result.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MitaVik.Business
{
    /// <summary>
    /// 图像处理
    /// </summary>
    public class BitmapHelper
    {
        /// <summary>
        /// 高质量地复制并缩放图像
        /// </summary>
        public static Bitmap HighQualityCopyImage(Image image, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.CompositingQuality = CompositingQuality.HighQuality;
                // Stretches to exactly width by height, so a different aspect ratio distorts the
                // picture instead of cropping it.
                g.DrawImage(image, 0, 0, width, height);
            }
            return bitmap;
        }
    }
}
