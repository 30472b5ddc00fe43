// Stand-in for DevExpress.Skins (form skin switches, kept as plain values), written from this repo's callers.
namespace DevExpress.Skins
{
    public static class SkinManager
    {
        public static bool AllowFormSkins { get; private set; }
        public static bool AllowMdiFormSkins { get; private set; }
        public static void EnableFormSkins() => AllowFormSkins = true;
        public static void DisableFormSkins() => AllowFormSkins = false;
        public static void EnableMdiFormSkins() => AllowMdiFormSkins = true;
        public static void DisableMdiFormSkins() => AllowMdiFormSkins = false;
    }
}
