using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Asks for the route to be deleted, once nothing uses it.
    /// </summary>
    class DeleteScheduleFromListEvent : CompositePresentationEvent<ScheduleModel>
    {
    }
}
