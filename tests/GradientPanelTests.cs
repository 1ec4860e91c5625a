/*
 * These tests render GradientPanel off-screen and sample single pixels to check its gradient body,
 * header highlight, border, shadow and icon offset, then check the header-height limits, the child
 * padding and the static rounded and capsule path builders. Each test builds its panel with
 * CreatePanel, so every sampled colour can be told apart.
 */
namespace App.Tests
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Xunit;

    public class GradientPanelTests
    {
        /// <summary>
        /// Corner radius 0 keeps the sampled edge pixels from being clipped, and each region gets
        /// its own colour: red to blue body, lime header and yellow four-pixel border.
        /// </summary>
        private static GradientPanel CreatePanel()
        {
            GradientPanel panel = new GradientPanel();
            panel.Size = new Size(200, 200);
            panel.CornerRadius = 0;
            panel.HeaderHeight = 40;
            panel.GradientStart = Color.Red;
            panel.GradientEnd = Color.Blue;
            panel.GradientInnerStart = Color.Lime;
            panel.GradientInnerEnd = Color.Lime;
            panel.BorderColor = Color.Yellow;
            panel.BorderWidth = 4;
            return panel;
        }

        private static Bitmap Draw(GradientPanel panel)
        {
            // A new Bitmap starts fully transparent, so any pixel the panel leaves unpainted reads
            // with alpha 0.
            Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
            panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, panel.Size));
            return bitmap;
        }

        [Fact]
        public void PaintsGradientBodyHighlightedHeaderAndBorder()
        {
            GradientPanel panel = CreatePanel();
            Bitmap bitmap = Draw(panel);
            Color top = bitmap.GetPixel(100, 50);
            Color bottom = bitmap.GetPixel(100, 185);
            // On a 200-pixel-high panel, row 50 lies near the red start and row 185 near the blue
            // end.
            Assert.True(top.R > top.B && bottom.B > bottom.R, top + " " + bottom);
            // Row 20 is inside the 40-pixel header, where both inner colours are lime.
            Assert.Equal(Color.Lime.ToArgb(), bitmap.GetPixel(100, 20).ToArgb());
            // Column 1 falls inside the four-pixel border.
            Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(1, 100).ToArgb());

            panel.GradientVertical = false;
            bitmap = Draw(panel);
            Color left = bitmap.GetPixel(15, 100);
            Color right = bitmap.GetPixel(185, 100);
            Assert.True(left.R > left.B && right.B > right.R, left + " " + right);

            // A body one pixel across still paints, in either direction.
            panel.Size = new Size(5, 200);
            Draw(panel);
            panel.GradientVertical = true;
            panel.Size = new Size(200, 5);
            Draw(panel);
        }

        [Fact]
        public void IconMovesTheBodyDownByAThirdOfItsBox()
        {
            GradientPanel panel = CreatePanel();
            // Without an icon, row 4 lies just below the four-pixel top border, in the lime
            // header.
            Assert.Equal(Color.Lime.ToArgb(), Draw(panel).GetPixel(100, 4).ToArgb());
            panel.PictureImage = new Bitmap(24, 24);
            Bitmap bitmap = Draw(panel);
            // With an icon, row 4 is left unpainted above the shifted body, and row 9 falls inside
            // the moved top border.
            Assert.Equal(0, bitmap.GetPixel(100, 4).A);
            Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(100, 9).ToArgb());
        }

        [Fact]
        public void ShadowFillsTheBottomRightStripOnlyWhenShown()
        {
            GradientPanel panel = CreatePanel();
            panel.GradientStart = Color.White;
            panel.GradientEnd = Color.White;
            panel.ShadowColor = Color.Green;
            panel.ShadowOffset = 10;
            Bitmap bitmap = Draw(panel);
            // The white gradient makes the body white, so these points sit seven pixels inside the
            // bottom and right edges, within the ten-pixel shadow offset.
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(150, 193).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(193, 150).ToArgb());
            panel.ShowShadow = true;
            bitmap = Draw(panel);
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(150, 193).ToArgb());
            Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(193, 150).ToArgb());
        }

        [Fact]
        public void DockedChildrenStartBelowTheHeaderOrInsideTheBorder()
        {
            GradientPanel panel = CreatePanel();
            Label child = new Label();
            child.Dock = DockStyle.Top;
            panel.Controls.Add(child);
            panel.HeaderHeight = 50;
            // The child's top is the header height plus 5.
            Assert.Equal(55, child.Top);
            panel.UseCustomPadding = false;
            // Without custom padding, the top padding is just the four-pixel border width.
            Assert.Equal(4, child.Top);
            panel.UseCustomPadding = true;
            Assert.Equal(50, panel.HeaderHeight);
            Assert.Equal(55, child.Top);
        }

        [Fact]
        public void HeaderIsAtLeastTenAndAtLeastTheCornerRadius()
        {
            GradientPanel panel = CreatePanel();
            panel.HeaderHeight = 3;
            // Heights below 10 are raised to 10, and the header never sits below the corner
            // radius, even after a smaller value is set.
            Assert.Equal(10, panel.HeaderHeight);
            panel.CornerRadius = 30;
            Assert.Equal(30, panel.HeaderHeight);
            panel.HeaderHeight = 20;
            Assert.Equal(30, panel.HeaderHeight);
        }

        [Fact]
        public void RoundedPathRoundsTheSelectedCorners()
        {
            RectangleF rect = new RectangleF(0, 0, 100, 80);
            // Radius 0 gives a plain rectangle, whose points run clockwise from the top-left
            // corner.
            Assert.Equal(new[] { rect.Location, new PointF(100, 0), new PointF(100, 80), new PointF(0, 80) }, GradientPanel.CreateRoundedPath(rect, 0, true, true).PathPoints);

            // A true flag keeps that side square: the first flag covers the top corners, the
            // second the bottom ones.
            GraphicsPath roundBottom = GradientPanel.CreateRoundedPath(rect, 20, true, false);
            Assert.True(roundBottom.IsVisible(1, 1));
            Assert.False(roundBottom.IsVisible(1, 79));
            GraphicsPath roundTop = GradientPanel.CreateRoundedPath(rect, 20, false, true);
            Assert.False(roundTop.IsVisible(1, 1));
            Assert.True(roundTop.IsVisible(1, 79));

            // Radius 40 is half the 80-pixel height, so the rounded path matches the capsule
            // exactly.
            Assert.Equal(GradientPanel.CreateCapsulePath(rect).PathPoints, GradientPanel.CreateRoundedPath(rect, 40, false, false).PathPoints);
        }

        [Fact]
        public void CapsuleRoundsTheShorterSidesOrIsAnEllipse()
        {
            GraphicsPath wide = GradientPanel.CreateCapsulePath(new RectangleF(0, 0, 100, 40));
            Assert.True(wide.IsVisible(25, 1));
            Assert.False(wide.IsVisible(1, 1));
            Assert.False(wide.IsVisible(99, 39));
            GraphicsPath tall = GradientPanel.CreateCapsulePath(new RectangleF(0, 0, 40, 100));
            Assert.True(tall.IsVisible(1, 25));
            Assert.False(tall.IsVisible(1, 1));
            Assert.False(tall.IsVisible(39, 99));
            GraphicsPath square = GradientPanel.CreateCapsulePath(new RectangleF(0, 0, 40, 40));
            Assert.True(square.IsVisible(20, 1));
            // For a square the capsule is a circle, so a point three pixels in from the corner
            // lies outside it.
            Assert.False(square.IsVisible(3, 3));
        }
    }
}
