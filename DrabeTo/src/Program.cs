/*
 * Starts the application only when no other process shares the current process's name; otherwise
 * it shows a localized information message and exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace DrabeTo
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal de la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool continueExec = true;
            // This initial value is always replaced below by the running process's own name.
            string executableName = "countergraph.vschost";
            
            //Comprueba si existe otra instancia "viva" de la propia, en ese caso, no arranca.
            using (Process curProc = Process.GetCurrentProcess())
            {
                executableName = curProc.ProcessName;
            };

            {
                Process[] processes;

                // The result includes the current process itself, so more than one match means
                // another instance is running.
                processes = Process.GetProcessesByName(executableName);

                for (int i = 0; i < processes.Length; i++)
                {
                    // Each Process object is released at once, because only the array length is
                    // needed afterwards.
                    processes[i].Dispose();
                    processes[i] = null;
                };

                if (processes.Length > 1) 
                {
                    continueExec = false;
                };
            };

            if (continueExec)
            {
                frmMain mainForm = new frmMain();
                // The form is run only if its constructor has not already disposed it.
                if (!(mainForm.IsDisposed))
                {
                    Application.EnableVisualStyles();
                    Application.Run(mainForm);
                };
            }
            else
            {
                MessageBox.Show (Languages.Language.Messages["MSGBOXTEXT_EXISTINSTANCE"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
        }
    }
}
