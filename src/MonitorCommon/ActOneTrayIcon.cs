using System;
using System.Collections.Concurrent;
using System.Windows.Forms;

namespace MonitorCommon
{
	public class ActOneTrayIcon : IDisposable
	{
		/// <summary>
		/// Balloons waiting to be shown; the subclass's scheduled job takes them one at a time.
		/// </summary>
		public static readonly ConcurrentQueue<Action<NotifyIcon>> Notifications =
			new ConcurrentQueue<Action<NotifyIcon>>();

		public NotifyIcon TrayIcon { get; protected set; }

		protected ActOneTrayIcon(string name)
		{
		}

		/// <summary>
		/// Queues a balloon. It is shown through the form's BeginInvoke, because a balloon shown
		/// from the scheduler's thread never appears.
		/// </summary>
		public static void Notify(string title, string text)
		{
			Notifications.Enqueue(icon => ActOneForm.Singleton.BeginInvoke(new Action(() =>
			{
				icon.BalloonTipTitle = title;
				icon.BalloonTipText  = text;
				icon.ShowBalloonTip(2000);
			})));
		}

		protected virtual void Exit(object sender, EventArgs e)
		{
			TrayIcon.Visible = false;
			Application.Exit();
		}

		internal void Exit()
		{
			Exit(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			TrayIcon.Dispose();
		}
	}
}
