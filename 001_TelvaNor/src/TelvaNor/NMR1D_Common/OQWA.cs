using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using pNiwZMHP5eN4YssgAd;
using o88cK8qNZmtjuKwroQ;
using t8yln3odyTcr2oUQBD;
namespace TelvaNor.NMR1D_Common
{
	public class OQWA
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OQWA()
		{
			svqOagihGvjfmojPuw.mJK6ZXUzHwruH();
			statusTimer = new System.Windows.Forms.Timer();
			dialog = new OGWA_UI();
			lastStatus = "";
			if (!qeqBnTkeKJunE3qUU0.sQKssioc42)
			{
				dialog.ShowIcon = false;
				dialog.ShowInTaskbar = false;
				// The setting holds "x,y". The window's right edge sits at x and its top 100 below
				// y, so "800,50" with width 300 gives (500,150). A missing or non-numeric part
				// throws.
				int x = int.Parse(qeqBnTkeKJunE3qUU0.kmAs1Y7XAB.Split(new char[] { ',' })[0].Trim()) - dialog.Width;
				int y = int.Parse(qeqBnTkeKJunE3qUU0.kmAs1Y7XAB.Split(new char[] { ',' })[1].Trim()) + 100;
				dialog.Location = new Point(x, y);
				statusTimer.Tick += new EventHandler(OnStatusTimerTick);
				statusTimer.Enabled = true;
				statusTimer.Interval = 199;
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RunOQWA()
		{
			statusTimer.Start();
			if (qeqBnTkeKJunE3qUU0.sQKssioc42)
			{
				dialog.InitializeComponent1();
			}
			else
			{
				dialog.ShowDialog();
			}
			return true;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnStatusTimerTick(object sender, EventArgs e)
		{
			string text = File.ReadAllText(qeqBnTkeKJunE3qUU0.vW5snVKMb2, Encoding.Default);
			// Only non-empty text that differs from the last trimmed status is examined.
			if (text != null && !text.Trim().Equals("") && !text.Trim().Equals(lastStatus))
			{
				lastStatus = text.Trim();
				if (lastStatus.ToLower().Contains(JIZUkdGA6BK2oeow2I.TjS2nPDcOi(822)))
				{
					// Stop first so no further tick reads the file after closing.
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
