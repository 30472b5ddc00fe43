/*
 * Adds an extension that casts any object to a given type T.
 */
namespace DevExpress.Utils.CastExtensions {
    public static class UtilsExtensionsWithCast {
        public static T CastTo<T>(this object this_) {
            return (T)this_;
        }
    }
}
