// Stand-in for DevExpress.UserSkins (registration of the extra skins), written from this repo's callers.
namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static bool Registered { get; private set; }
        public static void Register() => Registered = true;
    }
}
