/*
 * Declares a timer contract: a command, start and stop, and a millisecond interval.
 */
using System.Windows.Input;

namespace VoyageWPF.Common
{
	public interface ITimerModel
	{
		ICommand Command { get; set; }
		void Start();
		void Stop();
		int IntervalMS { get; set; }
	}
}
