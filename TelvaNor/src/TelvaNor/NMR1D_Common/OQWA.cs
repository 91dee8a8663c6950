/*
 * Shows a dialog and polls a callback file on a timer, closing the dialog once the file's trimmed,
 * lowercased text contains a looked-up marker string. The constructor places the dialog and hooks
 * the timer only outside simplest mode; RunOQWA then starts the timer and shows the dialog modally
 * or just initializes it.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using ObfuscatorInit;
using HiddenStrings;
namespace TelvaNor.NMR1D_Common
{
	public class OQWA
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OQWA()
		{
			ObfuscatorRuntime.Initialize();
			statusTimer = new System.Windows.Forms.Timer();
			dialog = new OGWA_UI();
			lastStatus = "";
			if (!GlobalParameters.IsSimplestMode)
			{
				dialog.ShowIcon = false;
				dialog.ShowInTaskbar = false;
				// MainForm_Cordinate is expected as "x,y": the dialog's right edge lands at x and
				// its top 100 pixels below y, and a malformed value makes Parse throw.
				int x = int.Parse(GlobalParameters.MainForm_Cordinate.Split(new char[] { ',' })[0].Trim()) - dialog.Width;
				int y = int.Parse(GlobalParameters.MainForm_Cordinate.Split(new char[] { ',' })[1].Trim()) + 100;
				dialog.Location = new Point(x, y);
				statusTimer.Tick += new EventHandler(OnStatusTimerTick);
				statusTimer.Enabled = true;
				statusTimer.Interval = 199;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RunOQWA()
		{
			// In simplest mode no Tick handler is attached, so the timer does nothing.
			statusTimer.Start();
			if (GlobalParameters.IsSimplestMode)
			{
				dialog.InitializeComponent1();
			}
			else
			{
				dialog.ShowDialog();
			}
			// Every path returns true, and ShowDialog blocks until the dialog closes.
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStatusTimerTick(object sender, EventArgs e)
		{
			string text;
			// A file that cannot be read now (the host writing it) is read again on the next tick.
			try
			{
				text = File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
			}
			catch (IOException)
			{
				return;
			}
			// Empty or unchanged text is ignored, so the marker is checked only when the content
			// changes.
			if (text != null && !text.Trim().Equals("") && !text.Trim().Equals(lastStatus))
			{
				lastStatus = text.Trim();
				if (lastStatus.ToLower().Contains(HiddenString.Get(822)))
				{
					statusTimer.Stop();
					dialog.Close();
				}
			}
		}
		
		private System.Windows.Forms.Timer statusTimer;
		
		private OGWA_UI dialog;
		
		private string lastStatus;
	}
}
