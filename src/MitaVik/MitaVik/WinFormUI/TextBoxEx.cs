/*
 * Draws a text box of its own: a borderless inner TextBox and an optional 16-pixel icon sit on a
 * white panel whose rounded border and outer shadow line are painted in OnPaint. The shadow shows
 * only while the mouse is over the control or the inner box has focus. A watermark is put into the
 * inner box in its own colour at load and cleared on focus, and Text keeps it from callers. When a
 * TargetTextBox is set and the inner box loses focus, Action spans a borderless topmost overlay
 * form over both controls. A 10 ms timer then moves an outline offset inside the overlay and hides
 * it at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AppCore;

namespace MitaVik.WinFormUI
{
    /// <summary>
    /// 自绘制文本框
    /// </summary>
    public class TextBoxEx : UserControl
    {

        #region 自定义属性

        private Color borderColor = Color.FromArgb(78, 160, 209);
        /// <summary>
        /// 边框颜色,BorderStyle为FixedSingle有效
        /// </summary>
        [Category("Extension")]
        [Description("边框颜色,BorderStyle为FixedSingle有效")]
        public Color BorderColor
        {
            get { return this.borderColor; }
            set
            {
                this.borderColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used for the outer line only while mouseEnter is true, and also as the 2-pixel outline
        /// on the overlay form during the move animation.
        /// </summary>
        private Color shadowColor = Color.FromArgb(133, 228, 255);
        /// <summary>
        /// 阴影颜色,BorderStyle为FixedSingle有效
        /// </summary>
        [Category("Extension")]
        [Description("阴影颜色,BorderStyle为FixedSingle有效")]
        public Color ShadowColor
        {
            get { return this.shadowColor; }
            set
            {
                this.shadowColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hides Control.ForeColor; the inner box takes this colour only when HandleWaterMark or
        /// TextBoxEx_GotFocus copies it over.
        /// </summary>
        private Color foreColor = Color.Black;
        [Browsable(true)]
        [Category("外观")]
        [Description("文本颜色")]
        public new Color ForeColor
        {
            get { return this.foreColor; }
            set { this.foreColor = value; }
        }

        private Image foreImage;
        /// <summary>
        /// 显示的前端的图片
        /// </summary>
        [Category("Extension")]
        [Description("显示的前端的图片")]
        public Image ForeImage
        {
            // Reads the picture box's image back, which HandleImage checks on every paint to
            // choose the layout.
            get
            {
                return this.pb_foreImage.Image;
            }
            set
            {
                this.foreImage = value;
                this.pb_foreImage.Image = this.foreImage;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 文字
        /// </summary>
        [Category("Extension")]
        [Description("文字")]
        [Localizable(true)]
        public override string Text
        {
            get
            {
                // A trimmed inner text equal to WaterMark counts as empty: with WaterMark
                // "Search", inner text " Search " returns an empty string, and so does that text
                // when a user typed it.
                if (this.tb.Text.Trim() == this.WaterMark)
                    return string.Empty;
                return this.tb.Text;
            }
            set
            {
                // Writes straight into the inner box; the watermark colour is applied only by
                // HandleWaterMark, not here.
                this.tb.Text = value;
                this.Invalidate();
            }
        }

        private TextBoxEx targetTextBox = null;
        /// <summary>
        /// 目标控件
        /// </summary>
        [Category("Extension")]
        [Description("目标控件")]
        public Control TargetTextBox
        {
            get { return this.targetTextBox; }
            set
            {
                // Only a TextBoxEx is kept; null leaves the current target in place, and any other
                // control is ignored, with a message shown only at design time.
                if (value == null) return;
                if (value is TextBoxEx)
                {
                    this.targetTextBox = (TextBoxEx)value;
                }
                else
                {
                    if (this.DesignMode)
                        MessageBox.Show("目标控件类型必须为: \t TextBox.TextBoxEx 或继承自它的控件");
                }
            }
        }

        /// <summary>
        /// Pixels the overlay offset moves per 10 ms tick in Left2Right2Top2BottomAnimate; it is
        /// also the margin in that method's stop test.
        /// </summary>
        private int moveSpeed = 2;
        /// <summary>
        /// 边框移动的宽度，越大越快
        /// </summary>
        [Category("Extension")]
        [Description("边框移动的宽度，越大越快")]
        public int MoveSpeed
        {
            get { return this.moveSpeed; }
            set
            {
                this.moveSpeed = value;
            }
        }

        /// <summary>
        /// 是否多行显示
        /// </summary>
        [Category("行为")]
        [Description("是否多行显示")]
        public bool Multiline
        {
            get { return this.tb.Multiline; }
            set { this.tb.Multiline = value; }
        }

        /// <summary>
        /// 是否以密码形式显示字符
        /// </summary>
        [Category("行为")]
        [Description("是否以密码形式显示字符")]
        public bool UseSystemPasswordChar
        {
            get { return this.tb.UseSystemPasswordChar; }
            set { this.tb.UseSystemPasswordChar = value; }
        }

        private string waterMark = null;
        /// <summary>
        /// 水印文字
        /// </summary>
        [Category("Extension")]
        [Description("水印文字")]
        [Localizable(true)]
        public string WaterMark
        {
            get { return this.waterMark; }
            set
            {
                this.waterMark = value;
                this.Invalidate();
            }
        }

        private Color waterMarkColor = Color.Silver;

        /// <summary>
        /// 水印颜色
        /// </summary>
        [Category("Extension")]
        [Description("水印颜色")]
        public Color WaterMarkColor
        {
            get { return this.waterMarkColor; }
            set
            {
                this.waterMarkColor = value;
                this.Invalidate();
            }
        }



        #endregion

        #region 系统属性

        [Browsable(false)]
        public new BorderStyle BorderStyle
        {
            get
            {
                // Always reports None and has no setter; the visible border comes from
                // DrawRoundBorder.
                return BorderStyle.None;
            }
        }
        [Browsable(false)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Browsable(false)]
        public new Image BackgroundImage
        {
            // Always null with no setter, so no background image can be assigned through this
            // property.
            get { return null; }
        }
        [Browsable(false)]
        public new ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }
        private int radius = 3;
        /// <summary>
        /// 边角弯曲的角度(1-10),数值越大越弯曲
        /// </summary>
        [Category("Extension")]
        [Description("边角弯曲的角度(1-10),数值越大越弯曲")]
        public int Radius
        {
            get { return this.radius; }
            set
            {
                // Clamped to 1..10 before use as the corner radius passed to
                // GraphicsHelper.CreateRoundedPath: 15 becomes 10, and 0 or -3 becomes 1.
                if (value > 10) value = 10;
                if (value < 1) value = 1;
                this.radius = value;
                this.Invalidate();
            }
        }


        [Browsable(true)]
        [Category("外观")]
        [Description("鼠标形状")]
        public new Cursor Cursor
        {
            // Forwards to the inner box, which covers most of the control; the base control's own
            // cursor is left unchanged.
            get { return this.tb.Cursor; }
            set { this.tb.Cursor = value; }
        }

        /// <summary>
        /// 自动提示方式
        /// </summary>
        [Category("行为")]
        [Description("自动提示方式")]
        public AutoCompleteMode AutoCompleteMode
        {
            get { return this.tb.AutoCompleteMode; }
            set { this.tb.AutoCompleteMode = value; }
        }

        /// <summary>
        /// 自动提示类型
        /// </summary>
        [Category("行为")]
        [Description("自动提示类型")]
        public AutoCompleteSource AutoCompleteSource
        {
            get { return this.tb.AutoCompleteSource; }
            set { this.tb.AutoCompleteSource = value; }
        }

        #endregion


        public TextBoxEx()
        {
            this.SetStyle(ControlStyles.UserPaint, true);//自定义构件绘制方式
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true); //消除闪烁
            // The child controls must exist before the lines below touch tb and pb_foreImage.
            this.InitializeComponent();
            #region 自定义部分

            this.BackColor = Color.Transparent; //文本框背景色
            this.pb_foreImage.SizeMode = PictureBoxSizeMode.StretchImage;//前端的图片拉伸效果
            this.pb_foreImage.BorderStyle = BorderStyle.None;

            // Parks the picture box 40 pixels left of the control, out of view until an image is
            // set; HandleImage repeats this layout on every paint.
            this.pb_foreImage.Left = -40;
            // Width is still the 171 set in InitializeComponent here, so the inner box starts 162
            // pixels wide at (3,6).
            this.tb.Width = this.Width - 9;
            this.tb.Location = new Point(3, 6);

            // The inner box and picture box forward mouse enter and leave to the control's own
            // handlers, so hovering any part turns the shadow on.
            this.tb.MouseEnter += this.TextBoxEx_MouseEnter;
            this.tb.MouseLeave += this.TextBoxEx_MouseLeave;
            this.pb_foreImage.MouseEnter += this.TextBoxEx_MouseEnter;
            this.pb_foreImage.MouseLeave += this.TextBoxEx_MouseLeave;
            // Each focus event gets two handlers: TextBoxEx_GotFocus clears the watermark and
            // TextBox_GotFocus turns the shadow on; on loss, TextBoxEx_LostFocus runs the move
            // animation and clears the shadow.
            this.tb.LostFocus += this.TextBox_LostFocus;
            this.tb.GotFocus += this.TextBoxEx_GotFocus;
            this.pb_foreImage.BackColor = Color.White;
            this.tb.GotFocus += this.TextBox_GotFocus;
            this.tb.LostFocus += this.TextBoxEx_LostFocus;
            #endregion
        }


        private void TextBoxEx_Load(object sender, EventArgs e)
        {
            // Runs once, so an empty box shows the watermark when the control first appears.
            this.HandleWaterMark();
            // The overlay form and timer are built here when a target was set before load, and by
            // Action when it was set later.
            if (this.targetTextBox != null)
            {
                this.OpenMoveRect();
            }
        }

        /// <summary>
        /// 鼠标进入
        /// </summary>
        private void TextBoxEx_MouseEnter(object sender, EventArgs e)
        {
            // mouseEnter selects the shadow colour in DrawRoundBorder; Invalidate makes the change
            // appear.
            this.mouseEnter = true;
            this.Invalidate();
        }
        /// <summary>
        /// 鼠标离开
        /// </summary>
        private void TextBoxEx_MouseLeave(object sender, EventArgs e)
        {
            // While the inner box has focus the shadow stays on after the mouse leaves;
            // TextBoxEx_LostFocus clears it later.
            if (!this.tb.Focused)
            {
                this.mouseEnter = false;
                this.Invalidate();
            }

        }



        private void TextBoxEx_GotFocus(object sender, EventArgs e)
        {
            // Compared without trimming, unlike Text; ForeColor is set before clearing so typed
            // text is not drawn in the watermark colour.
            if (this.tb.Text == WaterMark)
            {
                this.tb.ForeColor = this.ForeColor;
                this.tb.Text = string.Empty;
            }
        }
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重写OnPaint
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            #region 自定义部分
            Graphics g = e.Graphics;
            //高效率下才可以画圆角矩形
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // Layout is redone on every paint before drawing, so changes to ForeImage, Width and
            // Multiline take effect here.
            this.HandleImage();
            this.DrawRoundBorder(this.ClientRectangle, e.Graphics);
            #endregion
            // base.OnPaint raises Paint after the custom drawing, so Paint subscribers draw on top
            // of the border.
            base.OnPaint(e);
        }


        /// <summary>
        /// 处理文字和水印
        /// </summary>
        private void HandleWaterMark()
        {
            // A null WaterMark turns the watermark off; otherwise an empty box, or one already
            // holding the watermark, gets the watermark text in waterMarkColor, and any other text
            // is shown in ForeColor.
            if (this.waterMark != null && (this.tb.Text == string.Empty || this.tb.Text == this.WaterMark))
            {
                this.tb.ForeColor = this.waterMarkColor;
                this.tb.Text = string.Empty + this.WaterMark;
            }
            else
            {
                this.tb.ForeColor = this.ForeColor;
            }
        }

        /// <summary>
        /// 处理图片
        /// </summary>
        private void HandleImage()
        {
            // With an image the icon is 16x16 at (3,3) and the inner box starts at x=22, so for
            // Width 171 the box is 171-16-12 = 143 wide; without one the icon sits at x=-40 and
            // the box is 171-9 = 162 wide.
            if (this.ForeImage != null)
            {
                this.pb_foreImage.Height = this.pb_foreImage.Width = 16;
                this.pb_foreImage.Top = this.pb_foreImage.Left = 3;
                this.tb.Width = this.Width - this.pb_foreImage.Width - 12;
                this.tb.Location = new Point(22, 6);
            }
            else
            {
                this.pb_foreImage.Left = -40;
                this.tb.Width = this.Width - 9;
                this.tb.Location = new Point(3, 6);
            }
            // Single-line boxes fix the control height to the inner height plus 9 (14 gives 23);
            // multiline boxes instead stretch the inner box to the control height minus 9.
            if (!this.tb.Multiline)
                this.Height = this.tb.Height + 9;
            else
                this.tb.Height = this.Height - 9;
        }

        /// <summary>
        /// 绘制圆角矩形
        /// </summary>
        /// <param name="rectangle"></param>
        private void DrawRoundBorder(Rectangle rectangle, Graphics g)
        {
            using (Brush fillBrush = new SolidBrush(Color.White))
            {
                // White fill inset by 2 pixels covers the transparent control background inside
                // the border.
                g.FillRectangle(fillBrush, 2, 2, this.Width - 5, this.Height - 4);
            }
            // The inner border is inset 1 pixel: for a 171x23 client area the rounded path starts
            // at (1,1) and is 168 wide and 21 high.
            using (Pen pen = new Pen(this.borderColor))
            {
                if (this.radius == 0)
                {
                    g.DrawRectangle(pen, new Rectangle
                    (rectangle.X + 1, rectangle.Y + 1,
                        rectangle.Width - 3, rectangle.Height - 3));
                }
                else
                    using (GraphicsPath path = GraphicsHelper.CreateRoundedPath
                    (rectangle.X + 1, rectangle.Y + 1,
                    rectangle.Width - 3, rectangle.Height - 2, this.radius))
                        g.DrawPath(pen, path);
            }
            // The outer line runs along the client edge (169x22 for a 171x23 area); without hover
            // or focus it is drawn in Transparent, so the background shows through.
            Color col = this.shadowColor;
            if (!this.mouseEnter)
                col = Color.Transparent;
            using (Pen pen = new Pen(col))
            {
                if (this.radius == 0)
                {
                    g.DrawRectangle(pen, new Rectangle(rectangle.X, rectangle.Y,
                        rectangle.Width - 1, rectangle.Height - 1));
                }
                else
                    using (GraphicsPath path = GraphicsHelper.CreateRoundedPath(
                        rectangle.X, rectangle.Y,
                    rectangle.Width - 2, rectangle.Height - 1, this.radius))
                        g.DrawPath(pen, path);
            }
        }

        #region 移动动画

        /// <summary>
        /// Set by mouse enter and by focus, cleared by mouse leave while unfocused and by focus
        /// loss; read only by DrawRoundBorder.
        /// </summary>
        private bool mouseEnter;
        /// <summary>
        /// Created together with target by OpenMoveRect; its Elapsed handler drives the overlay
        /// animation.
        /// </summary>
        private System.Timers.Timer timer;
        //封装控件的载体窗体
        private Form target;
        /// <summary>
        /// Set in Action from GetPosition and read on each timer tick to pick the animation.
        /// </summary>
        private RelativePosition borderPosition;
        private IContainer components;
        private TextBox tb;
        private PictureBox pb_foreImage;

        //获取要移动的坐标位置
        private Point mt_basePoint;
        /// <summary>
        /// Screen positions of this control's and the target's top-left corners, both taken in
        /// Action.
        /// </summary>
        private Point mt_targetPoint;
        /// <summary>
        /// Top-left of this control's outline inside the overlay's client area; Target_Paint draws
        /// from it, and as a field its X and Y can be changed in place by the animation.
        /// </summary>
        private Point mt_form_basePoint;




        public void OpenMoveRect()
        {
            // Each call builds a new timer and overlay; Action calls it only while target is null,
            // and Load only when a target was already set.
            this.timer = new System.Timers.Timer();
            // 10 ms interval; Elapsed is raised on the UI thread through this control, so ticks
            // never overlap and the overlay is only touched from the thread that owns it.
            this.timer.Interval = 10;
            this.timer.SynchronizingObject = this;
            this.timer.Elapsed += this.timer_Elapsed;

            // The overlay is topmost, kept out of the taskbar and borderless; with its own
            // BackColor as TransparencyKey, everything but what Target_Paint draws is see-through.
            this.target = new Form();
            this.target.TopMost = true;
            this.target.ShowInTaskbar = false;
            this.target.TransparencyKey = this.target.BackColor;
            this.target.FormBorderStyle = FormBorderStyle.None;
            this.target.Paint += this.Target_Paint;
        }

        private void Target_Paint(object sender, PaintEventArgs e)
        {
            // Draws a 2-pixel rectangle the size of this control at the current offset, so moving
            // mt_form_basePoint moves the outline across the overlay.
            using (Pen pen = new Pen(this.ShadowColor, 2))
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(this.mt_form_basePoint.X, this.mt_form_basePoint.Y, this.Width - 1, this.Height - 1));
            }
        }



        private RelativePosition GetPosition(TextBoxEx that)
        {
            // Compares Left and Top as each control reports them, relative to its own parent:
            // equal Left gives Aligned, Below or Above by Top, larger Left gives the Right cases
            // and smaller Left the Left cases, split by Top. Example: this at (10,50), target at
            // (5,20) gives UpperLeft.
            if (that.Left == this.Left)
                if (that.Top == this.Top)
                    return RelativePosition.Aligned;
                else if (that.Top > this.Top)
                    return RelativePosition.Below;
                else if (that.Top < this.Top)
                    return RelativePosition.Above;

            if (that.Left > this.Left)
                if (that.Top < this.Top)
                    return RelativePosition.UpperRight;
                else if (that.Top == this.Top)
                    return RelativePosition.MiddleRight;
                else if (that.Top > this.Top)
                    return RelativePosition.LowerRight;

            if (that.Left < this.Left)
                if (that.Top < this.Top)
                    return RelativePosition.UpperLeft;
                else if (that.Top == this.Top)
                    return RelativePosition.MiddleLeft;
                else if (that.Top > this.Top)
                    return RelativePosition.LowerLeft;
            return RelativePosition.Aligned;
        }

        private void Action()
        {
            // Without a target nothing happens; otherwise both corners go to screen coordinates,
            // the overlay is sized and placed for the relative position, the timer starts and the
            // overlay is shown.
            if (this.TargetTextBox != null)
            {//获取目标地址x,y
                if (this.target == null)
                {
                    this.OpenMoveRect();
                }
                // PointToScreen on each parent turns parent-relative Left and Top into screen
                // coordinates, the same system as the top-level overlay's Location.
                this.mt_basePoint = this.Parent.PointToScreen(new Point(this.Left, this.Top));
                this.mt_targetPoint = this.TargetTextBox.Parent.PointToScreen(new Point(this.TargetTextBox.Left, this.TargetTextBox.Top));

                // The cast holds because the TargetTextBox setter stores only a TextBoxEx.
                this.borderPosition = this.GetPosition((TextBoxEx)this.TargetTextBox);
                switch (this.borderPosition)
                {
                    case RelativePosition.UpperLeft:
                        this.RightBottom2LeftTopMoveRect();
                        break;
                    case RelativePosition.LowerLeft:
                        this.Top2BottomMoveRect();
                        break;
                    case RelativePosition.MiddleLeft:
                        this.Bottom2TopMoveRect();
                        break;
                    case RelativePosition.UpperRight:
                        this.LeftTop2RightBottomMoveRect();
                        break;
                    case RelativePosition.MiddleRight:
                        this.RightTop2LeftBottomMoveRect();
                        break;
                    case RelativePosition.LowerRight:
                        this.TopLeft2BottomRightMoveRect();
                        break;
                    case RelativePosition.Below:
                        this.Right2LeftMoveRect();
                        break;
                    case RelativePosition.Above:
                        this.Left2RightMoveRect();
                        break;
                    case RelativePosition.Aligned:
                        this.EqualMoveRect();
                        break;
                }
                this.timer.Start();
                ShowWindow(this.target.Handle, 4);  //动态的显示Form 一定写在这个方法的末尾



            }







        }


        #region 子过程
        //从底部向顶部
        private void Bottom2TopMoveRect()
        {

            // Used for MiddleLeft: the overlay starts at the target's corner, reaches this
            // control's right edge and is as tall as the taller control. Example: base (200,80),
            // target (50,80), Width 171 gives a width of 321 and an outline offset of (150,0).
            int height = this.TargetTextBox.Height > this.Height ? this.TargetTextBox.Height : this.Height;



            this.target.Size = new Size(this.mt_basePoint.X - this.mt_targetPoint.X + this.Width, height);
            this.target.Location = new Point(this.mt_targetPoint.X, this.mt_targetPoint.Y);
            this.mt_form_basePoint = new Point(this.mt_basePoint.X - this.mt_targetPoint.X, 0);

        }
        //顶部向底部
        private void Top2BottomMoveRect()
        {
            // Used for LowerLeft: the overlay starts at the target's X and this control's Y and
            // reaches this control's right edge and the target's bottom edge; the offset puts the
            // outline over this control.
            this.target.Size = new Size(this.mt_basePoint.X - this.mt_targetPoint.X + this.Width, this.mt_targetPoint.Y - this.mt_basePoint.Y + this.TargetTextBox.Height);
            this.target.Location = new Point(this.mt_targetPoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(this.mt_basePoint.X - this.mt_targetPoint.X, 0);

        }
        //右下到左上
        private void RightBottom2LeftTopMoveRect()
        {
            // Used for UpperLeft. Example: base (200,300), target (100,150), Width 171, Height 23
            // gives a 271x173 overlay at (100,150) with the outline at (100,150), over this
            // control; the animation then moves it toward (0,0), where the target is.
            this.target.Size = new Size(this.mt_basePoint.X - this.mt_targetPoint.X + this.Width, this.mt_basePoint.Y - this.mt_targetPoint.Y + this.Height);
            this.target.Location = new Point(this.mt_targetPoint.X, this.mt_targetPoint.Y);
            this.mt_form_basePoint = new Point(this.mt_basePoint.X - this.mt_targetPoint.X, this.mt_basePoint.Y - this.mt_targetPoint.Y);
        }

        //右边向左边的移动
        private void Right2LeftMoveRect()
        {
            // Used for Below: the overlay sits at this control, is as wide as the wider control
            // and reaches the target's bottom edge, with the outline at (0,0).
            int width = this.TargetTextBox.Width > this.Width ? this.TargetTextBox.Width : this.Width;

            this.target.Size = new Size(width, this.mt_targetPoint.Y - this.mt_basePoint.Y + this.TargetTextBox.Height);
            this.target.Location = new Point(this.mt_basePoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(0, 0);

        }
        //左边向右边的移动
        private void Left2RightMoveRect()
        {
            // Used for Above: the overlay sits at the target's corner and reaches this control's
            // bottom edge; offset Y is base.Y minus target.Y, e.g. 300-150 = 150, so the outline
            // starts over this control.
            int width = this.TargetTextBox.Width > this.Width ? this.TargetTextBox.Width : this.Width;
            this.target.Size = new Size(width, this.mt_basePoint.Y - this.mt_targetPoint.Y + this.Height);
            this.target.Location = new Point(this.mt_targetPoint.X, this.mt_targetPoint.Y);
            this.mt_form_basePoint = new Point(0, this.mt_basePoint.Y - this.mt_targetPoint.Y);

        }


        //相同
        private void EqualMoveRect()
        {
            // Same Left and Top: the overlay covers only this control's rectangle.
            this.target.Size = new Size(this.Width, this.Height);
            this.target.Location = new Point(this.mt_basePoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(0, 0);

        }

        //左上向右方
        private void LeftTop2RightBottomMoveRect()
        {
            // Used for UpperRight: the overlay is placed at this control's screen corner, reaches
            // the target's right edge and is base.Y - target.Y + Height tall, with the outline at
            // (0,0).
            this.target.Size = new Size(this.mt_targetPoint.X - this.mt_basePoint.X + this.TargetTextBox.Width, this.mt_basePoint.Y - this.mt_targetPoint.Y + this.Height);
            this.target.Location = new Point(this.mt_basePoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(0, 0);
        }

        private void TopLeft2BottomRightMoveRect()
        {
            // Used for LowerRight: the overlay runs from this control's corner to the target's
            // bottom-right corner, with the outline at (0,0).
            this.target.Size = new Size(this.mt_targetPoint.X - this.mt_basePoint.X + this.TargetTextBox.Width, this.mt_targetPoint.Y - this.mt_basePoint.Y + this.TargetTextBox.Height);
            this.target.Location = new Point(this.mt_basePoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(0, 0);

        }

        private void RightTop2LeftBottomMoveRect()
        {
            // Used for MiddleRight: the overlay runs from this control's corner to the target's
            // right edge and is as tall as the taller control.
            int height = this.TargetTextBox.Height > this.Height ? this.TargetTextBox.Height : this.Height;

            this.target.Size = new Size(this.mt_targetPoint.X - this.mt_basePoint.X + this.TargetTextBox.Width, height);
            this.target.Location = new Point(this.mt_basePoint.X, this.mt_basePoint.Y);
            this.mt_form_basePoint = new Point(0, 0);
        }
        #endregion






        //处理移动事件

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Only UpperLeft changes the offset on a tick; the other positions leave
            // mt_form_basePoint as the sizing step set it.
            switch (this.borderPosition)
            {
                case RelativePosition.UpperLeft:
                    this.Left2Right2Top2BottomAnimate();
                    break;
                case RelativePosition.LowerLeft:
                    break;
                case RelativePosition.MiddleLeft:
                    break;
                case RelativePosition.UpperRight:
                    break;
                case RelativePosition.MiddleRight:
                    break;
                case RelativePosition.LowerRight:
                    break;
                case RelativePosition.Below:
                    break;
                case RelativePosition.Above:
                    break;
                case RelativePosition.Aligned:
                    break;
            }
            // Asks the overlay to repaint with the updated offset.
            this.target.Invalidate();

        }

        //左到右再上和再下的动画
        private void Left2Right2Top2BottomAnimate()
        {
            // When the vertical distance is larger, X steps by MoveSpeed and Y is scaled from it;
            // otherwise Y steps and X is scaled, keeping the offset on the straight line toward
            // (0,0).
            int height = Math.Abs(this.mt_basePoint.Y - this.mt_targetPoint.Y);
            int width = Math.Abs(this.mt_basePoint.X - this.mt_targetPoint.X);
            if (height > width)
            {
                // Example: width 100, height 150, MoveSpeed 2 turns (100,150) into (98,147);
                // integer division truncates the scaled coordinate.
                this.mt_form_basePoint.X -= this.MoveSpeed;
                this.mt_form_basePoint.Y = this.mt_form_basePoint.X * height / width;
                // Stops once another step would go below zero, i.e. X under MoveSpeed: the outline
                // snaps onto the target at (0,0), the timer stops and the overlay is hidden.
                if (this.mt_form_basePoint.X - this.MoveSpeed < 0)
                {
                    this.mt_form_basePoint.X = 0;
                    this.mt_form_basePoint.Y = 0;
                    this.timer.Stop();
                    this.target.Invalidate();
                    // HideTarget runs on the UI thread that owns the overlay, where Elapsed
                    // already arrives.
                    this.target.Invoke(new System.Threading.ThreadStart(this.HideTarget));
                }
            }
            else
            {
                // Example: width 100, height 50, MoveSpeed 2: Y 50 becomes 48, then X becomes
                // 48*100/50 = 96.
                this.mt_form_basePoint.Y -= this.MoveSpeed;
                if (this.mt_form_basePoint.Y - this.MoveSpeed < 0)
                {
                    this.mt_form_basePoint.Y = 0;
                    this.mt_form_basePoint.X = 0;
                    this.timer.Stop();
                    this.target.Invalidate();
                    this.target.Invoke(new System.Threading.ThreadStart(this.HideTarget));
                }
                // Recomputed after the stop test, so it becomes 0 once Y has been reset.
                this.mt_form_basePoint.X = this.mt_form_basePoint.Y * width / height;

            }
        }



        #endregion



        #region Form

        /// <summary>
        /// Where the target lies relative to this control; each value selects one overlay-sizing
        /// method in Action.
        /// </summary>
        private enum RelativePosition
        {
            UpperLeft,
            LowerLeft,
            MiddleLeft,
            UpperRight,
            MiddleRight,
            LowerRight,
            Below,
            Above,
            Aligned
        }




        /// <summary>
        /// Win32 ShowWindow, used by Action to display the overlay form by its handle.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);

        #endregion




        #region Component Designer generated code

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // timer and target are created together in OpenMoveRect, so a non-null timer means the
            // overlay exists too.
            if (disposing && (this.timer != null))
            {
                this.timer.Dispose();
                this.target.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tb = new TextBox();
            this.pb_foreImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_foreImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tb
            // 
            this.tb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.tb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tb.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb.Location = new System.Drawing.Point(51, 13);
            this.tb.Name = "tb";
            this.tb.Size = new System.Drawing.Size(100, 14);
            this.tb.TabIndex = 0;
            // 
            // pb_foreImage
            // 
            this.pb_foreImage.BackColor = Color.White;
            this.pb_foreImage.Location = new System.Drawing.Point(16, 3);
            this.pb_foreImage.Name = "pb_foreImage";
            this.pb_foreImage.Size = new System.Drawing.Size(29, 27);
            this.pb_foreImage.TabIndex = 1;
            this.pb_foreImage.TabStop = false;
            // 
            // TextBoxEx
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(this.pb_foreImage);
            Controls.Add(this.tb);
            Name = "isanghyeog";
            Size = new System.Drawing.Size(171, 38);
            Load += this.TextBoxEx_Load;
            this.MouseLeave += this.TextBoxEx_MouseLeave;
            this.MouseEnter += this.TextBoxEx_MouseEnter;
            ((System.ComponentModel.ISupportInitialize)(this.pb_foreImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void TextBox_GotFocus(object sender, EventArgs e)
        {
            // Focus turns the shadow on, the same way mouse enter does.
            this.mouseEnter = true;
            this.Invalidate();
        }

        private void TextBoxEx_LostFocus(object sender, EventArgs e)
        {
            // Runs first, so the move animation starts as focus leaves the inner box; with no
            // TargetTextBox it does nothing.
            this.Action();
            this.mouseEnter = false;
            this.Invalidate();
            // Raises LostFocus on the outer control with null EventArgs, so its handlers must not
            // use the argument.
            this.OnLostFocus(null);
        }

        #region 隐藏方法
        private void HideTarget()
        {
            // Called through target.Invoke when the animation ends.
            this.target.Hide();
        }
        #endregion
        #endregion
    }
}
