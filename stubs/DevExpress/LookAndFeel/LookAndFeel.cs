// Stand-in for DevExpress.LookAndFeel (skin name and style, kept as plain values), written from this repo's callers.
using System;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        // skins drawn from vector images; only these take a palette
        static readonly string[] svgSkins = { "The Bezier", "Basic", "Office 2019 Colorful", "Office 2019 Black", "Office 2019 White", "Office 2019 Dark Gray", "WXI" };
        /// <summary>The skins a user can pick: the default, those the login dialog switches between, the vector skins.</summary>
        internal static readonly string[] SkinNames = new[] { "DevExpress Style", "Metropolis", "Sharp" }.Concat(svgSkins).ToArray();
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        string skinName = "DevExpress Style";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        public string SkinName { get => skinName; set { if (skinName != value) { skinName = value; OnStyleChanged(); } } }
        public string ActiveSkinName => SkinName;
        public string ActiveSvgPaletteName { get; private set; } = "";
        public LookAndFeelStyle Style { get => style; set { if (style != value) { style = value; OnStyleChanged(); } } }
        public bool UseWindowsXPTheme { get; set; }
        public event EventHandler StyleChanged;

        public bool IsSvgSkin() => Array.IndexOf(svgSkins, SkinName) >= 0;
        public void SetSkinStyle(string skinName, string paletteName)
        {
            this.skinName = skinName;
            ActiveSvgPaletteName = paletteName ?? "";
            OnStyleChanged();
        }
        void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    public class DefaultLookAndFeel : Component
    {
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
        public bool EnableBonusSkins { get; set; }
    }
}
