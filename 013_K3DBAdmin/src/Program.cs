/*
 * Runs Form1 in the Windows Forms message loop on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace K3DBAdmin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
