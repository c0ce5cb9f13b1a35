using System.Drawing;
using System.Windows.Forms;

namespace SeldaNex
{
    /// <summary>
    /// The pop-up browser window for full reports and research pages, with the "powered by" picture below.
    /// </summary>
    public class BrowserView : Form
    {
        private readonly WebBrowser webBrowser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
        private readonly PictureBox poweredByAEImage = new PictureBox { Dock = DockStyle.Bottom, Height = 40, SizeMode = PictureBoxSizeMode.CenterImage };
        private string entitlements;

        public BrowserView()
        {
            Size = new Size(800, 600);
            poweredByAEImage.Image = new Bitmap(120, 30);
            Controls.Add(webBrowser);
            Controls.Add(poweredByAEImage);
        }

        /// <summary>The signed-in user's entitlements, for the pages this window shows.</summary>
        public void setEntitlements(string a_entitlements)
        {
            entitlements = a_entitlements;
        }

        public void showURL(string url)
        {
            webBrowser.Navigate(url);
        }

        public void showHTML(string html)
        {
            webBrowser.DocumentText = html;
        }

        public void hidepoweredByAEImage()
        {
            poweredByAEImage.Visible = false;
        }
    }
}
