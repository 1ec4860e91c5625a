namespace App.Example
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The library's example: one form hosting a HelpTipControl and a GradientPanel.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Form form = new Form();
            form.Text = "GradientPanel and HelpTipControl";
            form.ClientSize = new Size(860, 400);
            form.Padding = new Padding(10);
            HelpTipControl helpTip = new HelpTipControl();
            helpTip.Dock = DockStyle.Left;
            GradientPanel panel = new GradientPanel();
            panel.Dock = DockStyle.Fill;
            panel.CaptionText = "Gradient panel";
            panel.HeaderHeight = 35;
            panel.PictureImage = SystemIcons.Information.ToBitmap();
            panel.ShowShadow = true;
            Label label = new Label();
            label.Dock = DockStyle.Top;
            label.Text = "A docked child, below the header.";
            panel.Controls.Add(label);
            // The panel is added first, so it fills what the help tip leaves.
            form.Controls.Add(panel);
            form.Controls.Add(helpTip);
            Application.Run(form);
        }
    }
}
