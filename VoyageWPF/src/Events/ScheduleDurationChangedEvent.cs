using System;
using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published after a route's duration changed; the payload is the duration before the change.
    /// </summary>
    class ScheduleDurationChangedEvent : CompositePresentationEvent<TimeSpan>
    {
    }
}
