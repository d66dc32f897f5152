using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Asks for the chart of routes to be deleted, once no day plan uses it.
    /// </summary>
    class DeleteShiftFromListEvent : CompositePresentationEvent<ShiftModel>
    {
    }
}
