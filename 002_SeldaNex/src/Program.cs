/*
 * Runs the WebView form's message loop on a single-threaded apartment.
 */
using System;
using System.Windows.Forms;

namespace SeldaNex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new WebView());
        }
    }
}
