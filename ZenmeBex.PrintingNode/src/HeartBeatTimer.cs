/*
 * Calls the data provider's HeartBeat every five minutes on a timer that the constructor starts;
 * Elapsed fires on pool threads until Stop closes the timer.
 */
using System;
using System.Timers;
using ZenmeBex.PrintingNode.DataLoader;

namespace ZenmeBex.PrintingNode
{
	internal class HeartBeatTimer
	{
		private readonly IDataProvider _provider;
		private readonly Timer _timer = new Timer();

		public HeartBeatTimer(IDataProvider dataProvider)
		{
			_provider = dataProvider;
			_timer.Interval = new TimeSpan(0, 5, 0).TotalMilliseconds;
			_timer.Elapsed += RestCall;
			_timer.Start();
			_timer.Enabled = true;
		}

		private void RestCall(object sender, ElapsedEventArgs e)
		{
			_provider.HeartBeat();
		}

		public void Stop()
		{
			if (_timer != null)
			{
				_timer.Close();
			}
		}
	}
}
