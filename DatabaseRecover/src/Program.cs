/*
 * Entry point: enables visual styles, then runs the DatabaseRecover window until it closes.
 */
using System;
using System.Windows.Forms;

namespace DatabaseRecover
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new DatabaseRecover());
		}
	}
}
