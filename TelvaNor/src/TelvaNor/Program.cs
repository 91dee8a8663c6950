/*
 * Starts the Windows Forms application with visual styles and GDI text rendering, running a
 * T2AnalysisTest form until it closes.
 */
using System;
using System.Runtime.CompilerServices;

namespace TelvaNor;

internal static class Program
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	[STAThread]
	private static void Main()
	{
		System.Windows.Forms.Application.EnableVisualStyles();
		System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(defaultValue: false);
		System.Windows.Forms.Application.Run(new Bravitix.T2Inversion.T2AnalysisTest());
	}
}
