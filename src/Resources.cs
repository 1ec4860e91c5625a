namespace App
{
    using System.Drawing;

    /// <summary>
    /// The images embedded in this assembly. HelpImage is a blank placeholder: a 36 by 33 PNG of
    /// one plain colour with nothing drawn on it, standing in for the help icon's missing art.
    /// </summary>
    internal static class Resources
    {
        internal static Image HelpImage
        {
            get
            {
                // GDI+ reads the image from the stream as it needs it, so the stream stays open.
                return Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("App.HelpImage.png"));
            }
        }
    }
}
