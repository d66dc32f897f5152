/*
 * Extends CompareResultViewModel with a CorrectingTime value that raises a change notification on
 * every set, even when the value is unchanged.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.ViewModel.EventsViewModels
{
	class EditWrongEventTimeViewModel : CompareResultViewModel
	{
		private DateTime _correctingTime;

		public EditWrongEventTimeViewModel(IEventAggregator eventAggregator) : base(eventAggregator) { }

		public DateTime CorrectingTime
		{
			get
			{
				return _correctingTime;
			}

			set
			{
				_correctingTime = value;
				RaisePropertyChanged(() => CorrectingTime);
			}
		}
	}
}
