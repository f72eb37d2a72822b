// Stand-in for ComLib's scheduler: runs each named action on a timer thread at the trigger's
// interval. Scheduling a name again replaces the earlier action.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ComLib.Scheduling
{
	public class Trigger
	{
		public TimeSpan Interval { get; private set; }

		public Trigger Every(TimeSpan interval)
		{
			Interval = interval;
			return this;
		}
	}

	public static class Scheduler
	{
		// The timers are kept here, because a timer that nothing references is collected.
		private static readonly Dictionary<string, Timer> Tasks = new Dictionary<string, Timer>();

		public static void Schedule(string name, Trigger trigger, Action action)
		{
			lock (Tasks)
			{
				Timer previous;
				if (Tasks.TryGetValue(name, out previous))
					previous.Dispose();
				Tasks[name] = new Timer(state => action(), null, trigger.Interval, trigger.Interval);
			}
		}
	}
}
