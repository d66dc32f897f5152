using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published when another day plan is selected; the payload is the new day plan (null when none is left).
    /// </summary>
    class ScheduleDayChangedEvent : CompositePresentationEvent<ScheduleDayModel>
    {
    }
}
