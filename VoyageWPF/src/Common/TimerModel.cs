using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace VoyageWPF.Common
{
	/// <summary>
	/// Runs Command on the UI thread every IntervalMS milliseconds between Start and Stop.
	/// </summary>
	public class TimerModel : ITimerModel
	{
		private readonly DispatcherTimer _timer = new DispatcherTimer();

		public TimerModel()
		{
			_timer.Tick += (sender, e) =>
			{
				if (Command != null && Command.CanExecute(null))
					Command.Execute(null);
			};
		}

		public ICommand Command { get; set; }

		public int IntervalMS
		{
			get { return (int)_timer.Interval.TotalMilliseconds; }
			set { _timer.Interval = TimeSpan.FromMilliseconds(value); }
		}

		public void Start()
		{
			_timer.Start();
		}

		public void Stop()
		{
			_timer.Stop();
		}
	}
}
