/*
 * Starts the Windows Forms application on an STA thread, with visual styles and TextRenderer text
 * as the default, and runs MainForm until it closes.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bravitix.T2Inversion;

internal static class Program
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	[STAThread]
	private static void Main()
	{
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue: false);
		System.Windows.Forms.Application.Run(new MainForm());
	}
}
