using KursOrganizer;

namespace MITETOR.classes
{
    /// <summary>
    /// Helpers of the program settings.
    /// </summary>
    public static class CHelperClasses
    {
        /// <summary>
        /// Hands the program settings to the text editor. No setting of CProperties has a counterpart in the
        /// text editor's state (globaleWerteTextEditor) of this delivery, so nothing is handed on.
        /// </summary>
        public static void setPropsTextEdit(CProperties props)
        {
        }
    }
}
