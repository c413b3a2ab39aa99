/*
 * Starts the Windows Forms application with visual styles enabled and runs the JoinCSV form until
 * that window is closed.
 */
using System;
using System.Windows.Forms;

namespace JoinCSV
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new JoinCSV());
        }
    }
}
