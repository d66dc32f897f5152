/*
 * Prism aggregator event with a DateTime payload, told apart from SelectedDateChanged only by its
 * type.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    class SelectedDateInScheduleChanged : CompositePresentationEvent<DateTime>
    {
        public SelectedDateInScheduleChanged()
        {
        }
    }
}
