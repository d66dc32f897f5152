/*
 * Prism aggregator event whose payload is a DateTime; it adds no members.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    class SelectedDateChanged : CompositePresentationEvent<DateTime>
    {
        public SelectedDateChanged()
        {
        }
    }
}
