/*
 * Runs a MarketingTool form's message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace MITETOR.MarketingTool
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new MarketingTool());
        }
    }
}
