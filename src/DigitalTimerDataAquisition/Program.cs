/*
 * Starts the Windows Forms message loop with MainWindow as the main form.
 */
using System;
using System.Windows.Forms;

namespace DigitalTimerDataAquisition
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainWindow());
		}
	}
}
