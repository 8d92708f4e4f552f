/*
 * Builds the outlines, blended colours and text layouts used for custom painting. Two routines
 * return a rounded-rectangle GraphicsPath. One uses elliptical arcs of one size at every corner.
 * The other uses a cubic Bezier per corner, so each corner can differ in size. BlendColor mixes
 * two colours by a percentage, and CreateStringFormat turns a ContentAlignment into the matching
 * StringFormat. The methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AppCore
{
    internal class GraphicsHelper
    {
        /// <summary>
        /// 获取单个圆角矩形
        /// </summary>
        public static GraphicsPath CreateRoundedPath( int x, int y, int x2, int y2, int radius )
        {
            // The path is returned to the caller, who owns it and disposes it when done.
            GraphicsPath gp = new GraphicsPath();

            // AddArc takes a bounding box, so each corner is a quarter circle whose diameter
            // equals radius. With x=0, y=0, x2=100, y2=50 and radius=20, the four boxes start at
            // (0,0), (80,0), (80,30) and (0,30), going clockwise from the top-left corner.
            gp.AddArc( x, y, radius, radius, 180, 90 );
            gp.AddArc( x2 - radius, y, radius, radius, 270, 90 );
            gp.AddArc( x2 - radius, y2 - radius, radius, radius, 0, 90 );
            gp.AddArc( x, y2 - radius, radius, radius, 90, 90 );
            // Arcs in one figure are joined by straight lines as they are added, which gives the
            // top, right and bottom edges. Closing the figure adds the left edge, from the last
            // arc back to the first.
            gp.CloseAllFigures( );
            return gp;

        }
        public static GraphicsPath CreateRoundedRectanglePath( Rectangle rect, int radius )
        {
            int x = rect.X;
            int y = rect.Y;
            int x2 = rect.Width;
            int y2 = rect.Height;
            // Width and Height, less 2 and 1, are passed as the far corner coordinates rather than
            // as sizes. For a 100x50 rectangle at 0,0, the outline runs to x 98 and y 49.
            return CreateRoundedPath( x, y, x2 - 2, y2 - 1, radius );
        }

        /// <summary>
        /// 获取单个圆角矩形-进阶版各个弧度可以设置大小
        /// </summary>
        public static GraphicsPath CreateBezierRectanglePath( Rectangle rect, int leftTop, int rightTop, int rightBottom, int leftBottom )
        {
            float left = rect.X;
            float top = rect.Y;
            float wid = rect.Width; //获取宽度
            float hei = rect.Height;
            GraphicsPath gp = new GraphicsPath( );

            // Each corner is a cubic Bezier from the end of one side to the start of the next. Its
            // first control point sits on the true corner and its second on its own end point. For
            // rect 0,0,100,50 and leftTop 10, this curve runs from (0,10), bends toward (0,0) and
            // ends at (10,0). A size of 0 gives a zero-length curve and a square corner.
            gp.AddBezier( left, top + leftTop, left, top, left + leftTop, top, left + leftTop, top ); //左上角线
            gp.AddLine( left + leftTop, top, left + wid - rightTop, top );//上边线

            gp.AddBezier( left + wid - rightTop, top, left + wid, top, left + wid, top + rightTop, left + wid, top + rightTop); ///右上角线
            gp.AddLine( left + wid, top + rightTop, left + wid, top + hei - rightBottom );//右边线

            gp.AddBezier( left + wid, top + hei - rightBottom, left + wid, top + hei, left + wid - rightBottom, top + hei, left + wid - rightBottom, top + hei );//右下角线
            gp.AddLine( left + wid - rightBottom, top + hei, left + leftBottom, top + hei );//下边线

            gp.AddBezier( left + leftBottom, top + hei, left, top + hei, left, top + hei - leftBottom, left, top + hei - leftBottom );//左下角线
            // The left edge ends where the first curve starts, so the outline returns to its
            // starting point without a CloseFigure call.
            gp.AddLine( left, top + hei - leftBottom, left, top + leftTop );//左边线
            return gp;
        }
        /// <summary>
        /// 颜色渐变算法
        /// </summary>
        public static Color BlendColor( Color beginColor, Color altColor, int speed )
        {
            // speed is a percentage: each channel moves linearly from beginColor at 0 to altColor
            // at 100. With red 200 and 100 and speed 25, 200 - 100*0.25 gives 175.
            float newSpeed = speed * 1.00f / 100;
            int beginA = beginColor.A;
            int beginR = beginColor.R;
            int beginG = beginColor.G;
            int beginB = beginColor.B;

            int altA = altColor.A;
            int altR = altColor.R;
            int altG = altColor.G;
            int altB = altColor.B;
            // A speed outside 0 to 100 overshoots the range. A negative result is mirrored by
            // Math.Abs: 200 blended toward 0 at speed 150 gives -100, then 100. Anything above 255
            // is clamped below, so Color.FromArgb gets channels from 0 to 255.
            int resultA = (int) Math.Abs( beginA - ( ( beginA - altA ) * newSpeed ) );
            int resultR = (int) Math.Abs( beginR - ( ( beginR - altR ) * newSpeed ) );
            int resultG = (int) Math.Abs( beginG - ( ( beginG - altG ) * newSpeed ) );
            int resultB = (int) Math.Abs( beginB - ( ( beginB - altB ) * newSpeed ) );
            if( resultA > 255 )
                resultA = 255;
            if( resultR > 255 )
                resultR = 255;
            if( resultB > 255 )
                resultB = 255;
            if( resultG > 255 )
                resultG = 255;
            return Color.FromArgb( resultA, resultR, resultG, resultB );
        }

        /// <summary>
        /// 内容对于位置
        /// </summary>
        public static StringFormat CreateStringFormat( ContentAlignment frame )
        {
            // Vertical placement follows the row of the ContentAlignment value and horizontal
            // placement its column. A value that matches no case keeps the StringFormat defaults.
            // The caller owns the returned StringFormat and disposes it.
            StringFormat stringFormat = new StringFormat( );
            switch( frame )
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
            switch( frame )
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    break;
            }
            return stringFormat;
        }
    }
}
