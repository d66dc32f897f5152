using System;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published after a chart's duration changed; the payload is the duration before the change.
    /// </summary>
    class ShiftDurationChangedEvent : CompositePresentationEvent<TimeSpan>
    {
    }
}
