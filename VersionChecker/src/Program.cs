/*
 * Starts the Windows Forms message loop on an STA thread with MainForm as the main window.
 */
using System;
using System.Windows.Forms;

namespace VersionChecker
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
