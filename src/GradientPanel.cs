/*
 * Draws a Windows Forms panel by hand: a gradient body with optional rounded corners and drop
 * shadow, a header band with a bell-shaped inner gradient, a border, a separator line, a caption,
 * an optional icon in a child PictureBox and an optional watermark. Each property setter stores
 * its value and calls Invalidate, and Resize does the same, so OnPanelPaint rebuilds everything
 * from the current fields on every paint. HeaderHeight, CornerRadius and UseCustomPadding are
 * linked: the header height is held at or above the radius, and its setter sets the top dock
 * padding so docked children sit below the header. The static CreateRoundedPath and
 * CreateCapsulePath build every outline that is filled or stroked.
 */
namespace App
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// ParentControlDesigner lets the panel host other controls when it is edited in the Windows
    /// Forms designer.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner,System.Design", typeof(IDesigner))]
    public class GradientPanel : UserControl
    {
        private IContainer components;
        /// <summary>
        /// Shows PictureImage at (6,4), 24 by 24 pixels. While an image is set, a third of its
        /// height (8 pixels) moves the painted body down, and its right edge (6 + 24 = 30) moves
        /// the caption right.
        /// </summary>
        private PictureBox pictureBox;
        private Image pictureImage;
        private Font titleFont;
        private Image watermark;
        /// <summary>
        /// The body, shadow and border paths use both corner flags; the header path uses only the
        /// top flag and always has square bottom corners.
        /// </summary>
        private bool roundBottomCorners;
        private bool roundTopCorners;
        /// <summary>
        /// True gives the header a vertical gradient; false gives it a diagonal one from lower left
        /// to upper right.
        /// </summary>
        private bool highlightVertical;
        private string captionText = "";
        private double imageScale = 0.75;
        private Color textColor = Color.Black;
        private Color gradientInnerStart = Color.Maroon;
        private Color gradientInnerEnd = Color.MistyRose;
        /// <summary>
        /// The raw header height. Its setter keeps it at least 10 and at least CornerRadius, but
        /// these initial values of 10 and 30 do not go through the setter, so it stays below the
        /// radius until HeaderHeight or CornerRadius is set.
        /// </summary>
        private int headerHeight = 10;
        private int cornerRadius = 30;
        private Color borderColor = Color.Black;
        private int borderWidth = 1;
        private Color gradientStart = Color.White;
        private Color gradientEnd = Color.White;
        /// <summary>
        /// True runs the body gradient top to bottom; false runs it left to right.
        /// </summary>
        private bool gradientVertical = true;
        /// <summary>
        /// Backs UseCustomPadding. Writing this field directly skips the dock padding update that
        /// the property setter performs.
        /// </summary>
        public bool CustomPaddingEnabled = true;
        /// <summary>
        /// Passed with sigmaBeta to SetSigmaBellShape on the header brush. Both setters clamp them
        /// to 0 through 1.
        /// </summary>
        private float sigmaAlpha = 0.5f;
        private float sigmaBeta = 0.5f;
        private bool showShadow;
        private Color shadowColor = Color.Black;
        /// <summary>
        /// Not clamped. OnPanelPaint subtracts it from both the body's width and its height when
        /// the shadow is shown.
        /// </summary>
        private int shadowOffset = 5;

        /// <summary>
        /// The style flags make the control buffer its painting and draw itself through
        /// OnPanelPaint. The initial top padding comes from the HeaderHeight getter, which gives 10
        /// with custom padding, not the headerHeight + 5 that the setter would give.
        /// </summary>
        public GradientPanel()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.DockPadding.Top = this.HeaderHeight;
            this.titleFont = this.Font;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the icon box, makes the background transparent, and wires Resize and Paint to the
        /// handlers that draw the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            ((ISupportInitialize)this.pictureBox).BeginInit();
            base.SuspendLayout();
            this.pictureBox.Location = new Point(6, 4);
            this.pictureBox.Name = "suppyChainPictureBox";
            this.pictureBox.Size = new Size(24, 24);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.pictureBox);
            this.DoubleBuffered = true;
            this.Name = "SeriesTaskPanel";
            this.Size = new Size(384, 346);
            this.Resize += new EventHandler(this.OnPanelResize);
            this.Paint += new PaintEventHandler(this.OnPanelPaint);
            ((ISupportInitialize)this.pictureBox).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clamped to 0 through 1, so 1.5 is stored as 1 and -0.2 as 0.
        /// </summary>
        public float SigmaAlpha
        {
            get
            {
                return this.sigmaAlpha;
            }
            set
            {
                this.sigmaAlpha = value;
                if (this.sigmaAlpha < 0f)
                {
                    this.sigmaAlpha = 0f;
                }
                else if (this.sigmaAlpha > 1f)
                {
                    this.sigmaAlpha = 1f;
                }
                this.Invalidate();
            }
        }

        public bool RoundBottomCorners
        {
            get
            {
                return this.roundBottomCorners;
            }
            set
            {
                this.roundBottomCorners = value;
                this.Invalidate();
            }
        }

        public Font TitleFont
        {
            get
            {
                return this.titleFont;
            }
            set
            {
                this.titleFont = value;
                this.Invalidate();
            }
        }

        public Image Watermark
        {
            get
            {
                return this.watermark;
            }
            set
            {
                this.watermark = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A null image hides the icon box, and OnPanelPaint then drops the icon overhang and the
        /// caption offset. The box keeps its previous Image but is not visible.
        /// </summary>
        public Image PictureImage
        {
            get
            {
                return this.pictureImage;
            }
            set
            {
                this.pictureImage = value;
                if (value == null)
                {
                    this.pictureBox.Visible = false;
                }
                else
                {
                    this.pictureBox.Visible = true;
                    this.pictureBox.Image = value;
                }
                this.Invalidate();
            }
        }

        public bool RoundTopCorners
        {
            get
            {
                return this.roundTopCorners;
            }
            set
            {
                this.roundTopCorners = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// When this is false, the HeaderHeight getter returns BorderWidth. The header fill and the
        /// watermark then shrink to that width, while the separator and the caption still use the
        /// stored headerHeight.
        /// </summary>
        public bool UseCustomPadding
        {
            get
            {
                return this.CustomPaddingEnabled;
            }
            set
            {
                this.CustomPaddingEnabled = value;
                // Setting HeaderHeight to the stored header height reapplies the dock padding for
                // the new padding mode.
                this.HeaderHeight = this.headerHeight;
                this.Invalidate();
            }
        }

        /// <summary>
        /// No lower bound. Zero or a negative radius makes CreateRoundedPath produce plain
        /// rectangles.
        /// </summary>
        public int CornerRadius
        {
            get
            {
                return this.cornerRadius;
            }
            set
            {
                this.cornerRadius = value;
                // Raising the radius also raises the header height, and with it the dock padding,
                // keeping the header at least as tall as the radius.
                if (this.cornerRadius > this.headerHeight)
                {
                    this.HeaderHeight = this.cornerRadius;
                }
                this.Invalidate();
            }
        }

        public float SigmaBeta
        {
            get
            {
                return this.sigmaBeta;
            }
            set
            {
                this.sigmaBeta = value;
                if (this.sigmaBeta < 0f)
                {
                    this.sigmaBeta = 0f;
                }
                else if (this.sigmaBeta > 1f)
                {
                    this.sigmaBeta = 1f;
                }
                this.Invalidate();
            }
        }

        public string CaptionText
        {
            get
            {
                return this.captionText;
            }
            set
            {
                this.captionText = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Clamped to 0.1 through 1.0, so 0.05 is stored as 0.1 and 2 as 1.0.
        /// </summary>
        public double ImageScale
        {
            get
            {
                return this.imageScale;
            }
            set
            {
                this.imageScale = value;
                if (this.imageScale < 0.1)
                {
                    this.imageScale = 0.1;
                }
                else if (this.imageScale > 1.0)
                {
                    this.imageScale = 1.0;
                }
                this.Invalidate();
            }
        }

        public Color TextColor
        {
            get
            {
                return this.textColor;
            }
            set
            {
                this.textColor = value;
                this.Invalidate();
            }
        }

        public Color GradientInnerStart
        {
            get
            {
                return this.gradientInnerStart;
            }
            set
            {
                this.gradientInnerStart = value;
                this.Invalidate();
            }
        }

        public Color GradientInnerEnd
        {
            get
            {
                return this.gradientInnerEnd;
            }
            set
            {
                this.gradientInnerEnd = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Setter example with custom padding and radius 30: setting 20 is raised to 30 and the top
        /// padding becomes 35. With radius 0, setting 5 is raised to 10 and the padding becomes 15.
        /// </summary>
        public int HeaderHeight
        {
            get
            {
                if (this.UseCustomPadding)
                {
                    return this.headerHeight;
                }
                // Without custom padding, the header is reported as only as tall as the border.
                return this.BorderWidth;
            }
            set
            {
                this.headerHeight = value;
                if (this.headerHeight < 10)
                {
                    this.headerHeight = 10;
                }
                if (this.headerHeight < this.CornerRadius)
                {
                    this.headerHeight = this.CornerRadius;
                }
                if (this.UseCustomPadding)
                {
                    // The extra 5 pixels keep docked children just below the header's separator
                    // line.
                    base.DockPadding.Top = this.headerHeight + 5;
                }
                else
                {
                    base.DockPadding.Top = this.BorderWidth;
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Held at 1 or more. This setter does not update DockPadding, so without custom padding
        /// the top padding keeps the old width until HeaderHeight or UseCustomPadding is set again.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return this.borderWidth;
            }
            set
            {
                this.borderWidth = value;
                if (this.borderWidth < 1)
                {
                    this.borderWidth = 1;
                }
                this.Invalidate();
            }
        }

        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                this.borderColor = value;
                this.Invalidate();
            }
        }

        public Color GradientStart
        {
            get
            {
                return this.gradientStart;
            }
            set
            {
                this.gradientStart = value;
                this.Invalidate();
            }
        }

        public bool GradientVertical
        {
            get
            {
                return this.gradientVertical;
            }
            set
            {
                this.gradientVertical = value;
                this.Invalidate();
            }
        }

        public bool HighlightVertical
        {
            get
            {
                return this.highlightVertical;
            }
            set
            {
                this.highlightVertical = value;
                this.Invalidate();
            }
        }

        public Color GradientEnd
        {
            get
            {
                return this.gradientEnd;
            }
            set
            {
                this.gradientEnd = value;
                this.Invalidate();
            }
        }

        public bool ShowShadow
        {
            get
            {
                return this.showShadow;
            }
            set
            {
                this.showShadow = value;
                this.Invalidate();
            }
        }

        public Color ShadowColor
        {
            get
            {
                return this.shadowColor;
            }
            set
            {
                this.shadowColor = value;
                this.Invalidate();
            }
        }

        public int ShadowOffset
        {
            get
            {
                return this.shadowOffset;
            }
            set
            {
                this.shadowOffset = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Builds a closed outline from four quarter arcs, clockwise from the top-left: 180 to 270,
        /// 270 to 360, then the bottom-right and bottom-left. Each arc sits in a square box of side
        /// twice the radius. A corner that is not rounded uses a 1-pixel box, which gives a nearly
        /// square corner. Example: a 100 by 50 box with radius 10 uses 20 by 20 boxes at X 0 and 80
        /// and at Y 0 and 30.
        /// </summary>
        public static GraphicsPath CreateRoundedPath(RectangleF rect, int radius, bool roundBottomCorners, bool roundTopCorners)
        {
            GraphicsPath path;
            if (radius <= 0)
            {
                path = new GraphicsPath();
                path.AddRectangle(rect);
                path.CloseFigure();
                return path;
            }
            // A radius of half the shorter side or more leaves no straight edge. For example,
            // radius 25 on a 100 by 50 box gives a capsule.
            if (radius >= (Math.Min(rect.Width, rect.Height) / 2.0))
            {
                return CreateCapsulePath(rect);
            }
            float width = radius * 2f;
            SizeF size = new SizeF(width, width);
            RectangleF r = new RectangleF(rect.Location, size);
            GraphicsPath path2 = new GraphicsPath();
            // Square top corners: both top arcs use 1-pixel boxes, and the second one is placed at
            // Right - 1.
            if (!roundTopCorners)
            {
                width = 1f;
                size = new SizeF(width, width);
                r = new RectangleF(rect.Location, size);
            }
            path2.AddArc(r, 180f, 90f);
            r.X = rect.Right - width;
            path2.AddArc(r, 270f, 90f);
            // Square top but rounded bottom: the box is rebuilt at full size for the bottom arcs.
            // When both ends are rounded, the full-size box already placed at the top-right is
            // reused as it stands.
            if (!roundTopCorners)
            {
                if (roundBottomCorners)
                {
                    width = radius * 2f;
                    size = new SizeF(width, width);
                    r = new RectangleF(rect.Location, size);
                    r.X = rect.Right - width;
                }
            }
            // Without rounded bottom corners, the bottom arcs use 1-pixel boxes; r.X is placed so
            // the box ends at the right edge.
            if (!roundBottomCorners)
            {
                width = 1f;
                size = new SizeF(width, width);
                r = new RectangleF(rect.Location, size);
                r.X = rect.Right - 1f;
            }
            // The bottom arcs sit on the bottom edge. Width is whichever box size was set last, 1
            // or twice the radius.
            r.Y = rect.Bottom - width;
            path2.AddArc(r, 0f, 90f);
            r.X = rect.Left;
            path2.AddArc(r, 90f, 90f);
            path2.CloseFigure();
            return path2;
        }

        /// <summary>
        /// A box wider than it is tall gets left and right semicircles whose diameter is the
        /// height. A taller box gets top and bottom semicircles whose diameter is the width. An
        /// equal box gets a circle. Example: for 100 by 40, the arcs sit in 40 by 40 boxes at X 0
        /// and 60.
        /// </summary>
        public static GraphicsPath CreateCapsulePath(RectangleF rect)
        {
            float width;
            RectangleF r;
            GraphicsPath path = new GraphicsPath();
            try
            {
                if (rect.Width > rect.Height)
                {
                    width = rect.Height;
                    SizeF size = new SizeF(width, width);
                    r = new RectangleF(rect.Location, size);
                    path.AddArc(r, 90f, 180f);
                    r.X = rect.Right - width;
                    path.AddArc(r, 270f, 180f);
                }
                else if (rect.Width < rect.Height)
                {
                    width = rect.Width;
                    SizeF size = new SizeF(width, width);
                    r = new RectangleF(rect.Location, size);
                    path.AddArc(r, 180f, 180f);
                    r.Y = rect.Bottom - width;
                    path.AddArc(r, 0f, 180f);
                }
                else
                {
                    path.AddEllipse(rect);
                }
            }
            catch (Exception)
            {
                // If adding an arc throws, an ellipse over the whole box is used instead, and the
                // finally block still closes the figure.
                path.AddEllipse(rect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }

        /// <summary>
        /// Drawing order is shadow, body fill, header fill, border and separator, caption, then
        /// watermark, so each later step is drawn over the earlier ones.
        /// </summary>
        private void OnPanelPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.FillRectangle(Brushes.Transparent, base.ClientRectangle);
            Rectangle clientRectangle = base.ClientRectangle;
            // Lets the 24-pixel icon hang 8 pixels above the body. Example: a 384 by 346 panel
            // with border 1 and an image gives a body of (0, 8, 383, 337).
            float iconOverhang = this.pictureBox.Height / 3f;
            if (this.pictureImage == null)
            {
                iconOverhang = 0f;
            }
            clientRectangle.Width -= this.borderWidth;
            clientRectangle.Height -= this.borderWidth + (int)iconOverhang;
            clientRectangle.Y += (int)iconOverhang;
            if (this.showShadow)
            {
                // The body gives up ShadowOffset pixels on the right and bottom. The same shape,
                // moved that far right and down, is filled with the shadow colour beneath it.
                clientRectangle.Width -= this.shadowOffset;
                clientRectangle.Height -= this.shadowOffset;
                // With offset 5, the body above becomes 378 by 332, and the shadow has the same
                // size placed at (5, 13).
                Rectangle shadowRectangle = clientRectangle;
                shadowRectangle.Offset(this.shadowOffset, this.shadowOffset);
                GraphicsPath shadowPath = CreateRoundedPath(shadowRectangle, this.CornerRadius, this.roundBottomCorners, this.roundTopCorners);
                SolidBrush shadowBrush = new SolidBrush(this.shadowColor);
                e.Graphics.FillPath(shadowBrush, shadowPath);
                shadowBrush.Dispose();
                shadowPath.Dispose();
            }
            // The end point is one pixel short of the far edge, so the last row or column gets the
            // end colour. A body one pixel across still gets an end point apart from the start, as
            // the brush refuses two equal points.
            LinearGradientBrush brush = this.GradientVertical ? new LinearGradientBrush(new Point(clientRectangle.X, clientRectangle.Y), new Point(clientRectangle.X, (clientRectangle.Y + Math.Max(clientRectangle.Height, 2)) - 1), this.gradientStart, this.gradientEnd) : new LinearGradientBrush(new Point(clientRectangle.X, clientRectangle.Y), new Point(Math.Max(clientRectangle.Width, 2) - 1, clientRectangle.Y), this.gradientStart, this.gradientEnd);
            // The body path is recomputed from the final rectangle, after any shadow shrink, so
            // the fill and the border outline match.
            GraphicsPath path = CreateRoundedPath(clientRectangle, this.CornerRadius, this.roundBottomCorners, this.roundTopCorners);
            e.Graphics.FillPath(brush, path);
            path.Dispose();
            brush.Dispose();
            // The caption is moved past the icon's right edge, but only while an image is set.
            float iconRight = 0f;
            if (this.pictureImage != null)
            {
                iconRight = this.pictureBox.Width + this.pictureBox.Left;
            }
            Rectangle rect = clientRectangle;
            // The clip covers the top HeaderHeight rows of the body. The path is then built on a
            // box twice that tall with square bottom corners, so only its rounded top part is
            // filled.
            rect.Height = this.HeaderHeight;
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(rect);
            rect.Height += this.HeaderHeight;
            GraphicsPath headerPath = CreateRoundedPath(rect, this.CornerRadius, false, this.roundTopCorners);
            if (this.highlightVertical)
            {
                // These points are measured from (0,0), not from the body's top. Example: header
                // 30 and radius 30 give a doubled height of 60, so the gradient runs from y 0 to y
                // 30.
                brush = new LinearGradientBrush(new Point(0, 0), new Point(0, rect.Height - this.CornerRadius), this.gradientInnerStart, this.gradientInnerEnd);
            }
            else
            {
                brush = new LinearGradientBrush(new Point(0, rect.Height - this.CornerRadius), new Point(rect.Width, 0), this.gradientInnerStart, this.gradientInnerEnd);
            }
            // SigmaAlpha sets where along the gradient the end colour peaks. SigmaBeta sets how
            // strongly the colour falls off on either side of that peak.
            brush.SetSigmaBellShape(this.SigmaAlpha, this.SigmaBeta);
            e.Graphics.FillPath(brush, headerPath);
            // Restores the saved clip so the border, separator and caption are not limited to the
            // header.
            e.Graphics.Clip = clip;
            clip.Dispose();
            headerPath.Dispose();
            brush.Dispose();
            // The same pen draws the body outline and the separator, and the pen width is
            // borderWidth.
            GraphicsPath borderPath = CreateRoundedPath(clientRectangle, this.CornerRadius, this.roundBottomCorners, this.roundTopCorners);
            Pen p = new Pen(this.borderColor, this.borderWidth);
            e.Graphics.DrawPath(p, borderPath);
            // The separator uses the stored headerHeight, not the getter, so it stays at the
            // header's bottom even when custom padding is off.
            PointF separatorStart = new PointF(clientRectangle.X, clientRectangle.Y + this.headerHeight);
            PointF separatorEnd = new PointF((clientRectangle.X + clientRectangle.Width) - 1, separatorStart.Y);
            e.Graphics.DrawLine(p, separatorStart, separatorEnd);
            p.Dispose();
            borderPath.Dispose();
            SizeF captionSize = e.Graphics.MeasureString(this.captionText, this.titleFont);
            // The caption is centred in the header height and starts at the corner radius.
            // Example: header 30, text 15 high, radius 30 and an icon give the point (60, 15.5).
            PointF point = new PointF(this.cornerRadius, (this.headerHeight - captionSize.Height) / 2f);
            point.X += iconRight;
            point.Y += iconOverhang;
            SolidBrush textBrush = new SolidBrush(this.textColor);
            e.Graphics.DrawString(this.captionText, this.titleFont, textBrush, point);
            textBrush.Dispose();
            if (this.watermark != null)
            {
                // The watermark is drawn at the control's top-left corner, scaled into a square 6
                // pixels smaller than the header. A 30-pixel header gives 24 by 24.
                Rectangle destRect = new Rectangle(0, 0, this.HeaderHeight - 6, this.HeaderHeight - 6);
                e.Graphics.DrawImage(this.watermark, destRect);
            }
        }

        /// <summary>
        /// The gradient and all the paths come from ClientRectangle, so any size change needs a
        /// full repaint.
        /// </summary>
        private void OnPanelResize(object sender, EventArgs e)
        {
            this.Invalidate();
        }
    }
}
