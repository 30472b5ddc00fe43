/*
 * Runs SepaPadForm as the main window on a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace Galvira.SepaPad
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new SepaPadForm());
        }
    }
}
