/*
 * Starts the Windows Forms application with visual styles enabled and runs Form1 as its main
 * window until it closes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Bravitix.MathMethod
{
	internal static class Program
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new Form1());
		}
	}
}
