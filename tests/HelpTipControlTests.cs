/*
 * HelpTipControl is checked as built: its first child is a GradientPanel holding the help icon,
 * which stays five pixels from the right edge when resized.
 */
namespace App.Tests
{
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class HelpTipControlTests
    {
        [Fact]
        public void HelpIconFollowsTheTopRightAndChildrenStartBelowTheHeader()
        {
            HelpTipControl helpTip = new HelpTipControl();
            GradientPanel panel = (GradientPanel)helpTip.Controls[0];
            PictureBox icon = panel.Controls.OfType<PictureBox>().Single(box => box.Name == "pictureBox1");
            Assert.Equal(new Point(helpTip.Width - icon.Width - 5, 3), icon.Location);
            // The image size matches the 36 by 33 embedded help image.
            Assert.Equal(new Size(36, 33), icon.Image.Size);

            helpTip.Width = 500;
            Assert.Equal(new Point(500 - icon.Width - 5, 3), icon.Location);

            Label child = new Label();
            child.Dock = DockStyle.Top;
            panel.Controls.Add(child);
            Assert.Equal(35, panel.HeaderHeight);
            // The header is 35 pixels high, and docked children start five pixels below it.
            Assert.Equal(40, child.Top);
        }
    }
}
