/*
 * Shows a modal ModeCheck_UI while a timer polls a callback file, and closes the dialog once the
 * file's content contains a completion marker. RunModeCheck first overwrites the file, then starts
 * the timer and blocks in ShowDialog until a tick closes the dialog.
 */
using System;
using System.Windows.Forms;



using System.Text;
using System.Runtime.CompilerServices;

namespace TelvaNor.NMR1D_MRILP
{
	public class ModeCheck
	{
		private Timer checkTimer; //检测是否完成
		/// <summary>
		/// Holds the last trimmed, non-empty content, so repeated identical reads are ignored.
		/// </summary>
		private string lastContent;//检查到的数据
		private ModeCheck_UI modeCheckUI;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModeCheck()
		{
			checkTimer = new Timer();
			lastContent = "";
			modeCheckUI = new ModeCheck_UI();
			checkTimer.Tick += new EventHandler(checkTimer_Tick);
			// The timer is enabled here, before RunModeCheck writes the file. The interval is 199
			// ms.
			checkTimer.Enabled = true;
			checkTimer.Interval = 199;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RunModeCheck()
		{
			// Overwriting the file replaces any content left from an earlier run before polling
			// starts.
			System.IO.File.WriteAllText(GlobalParameters.CallBackFilePath, HiddenStrings.HiddenString.Get(4196)); //创建监测文件
			checkTimer.Start(); //启动检测监测
			modeCheckUI.ShowDialog();
			// Always true, whatever the file showed.
			return true;
		}

		//定时器
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkTimer_Tick(object sender, EventArgs e)
		{
			//检查文件内容，当内容不为空且与上次不同时记录，含完成标志则退出监测窗口
			string content;
			// A file that cannot be read now (the host writing it) is read again on the next tick.
			try
			{
				content = System.IO.File.ReadAllText(GlobalParameters.CallBackFilePath, Encoding.Default);
			}
			catch (System.IO.IOException)
			{
				return;
			}
			// Empty or unchanged content ends the tick without a check.
			if ((content == null) || (content.Trim().Equals("")) || content.Trim().Equals(lastContent))
			{
				return;
			}
			lastContent = content.Trim();
			// The content is lowercased before the marker test.
			if (lastContent.ToLower().Contains(HiddenStrings.HiddenString.Get(822)))
			{
				//完成模式判断
				checkTimer.Stop();
				// Closing the dialog ends ShowDialog, so RunModeCheck returns.
				modeCheckUI.Close();
			}
		}
	}
}
