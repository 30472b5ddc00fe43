// Stand-in for DevExpress.XtraBars.Helpers (fills a skin chooser with the skin names the program knows), written from this repo's callers.
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Helpers
{
    public static class SkinHelper
    {
        /// <summary>The stand-in draws one look; the chooser lists the default skin and the two the program switches between.</summary>
        public static void InitSkinGallery(PopupGalleryEdit gallery)
        {
            gallery.Properties.Items.Clear();
            foreach (string name in new[] { UserLookAndFeel.Default.SkinName, "Metropolis", "Sharp" })
                if (!gallery.Properties.Items.Contains(name)) gallery.Properties.Items.Add(name);
        }
    }
}
