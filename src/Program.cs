/*
 * Enables visual styles, then runs the TeeworldsMasterServerPinger form's message loop until that
 * form closes.
 */
using System;
using System.Windows.Forms;

namespace TeeworldsMasterServerPinger
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new TeeworldsMasterServerPinger());
        }
    }
}
