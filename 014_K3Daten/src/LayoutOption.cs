/*
 * Holds static flags for the collapsed state of task and mail views.
 */
namespace K3Daten
{
    public class LayoutOption
    {
        public LayoutOption() { }
        public static bool TaskCollapsed = false;
        public static bool MailCollapsed = false;
    }
}
