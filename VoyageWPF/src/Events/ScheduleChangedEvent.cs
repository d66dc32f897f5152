using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published when another route is selected; the payload is the new route (null when none is left).
    /// </summary>
    class ScheduleChangedEvent : CompositePresentationEvent<ScheduleModel>
    {
    }
}
