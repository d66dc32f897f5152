using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published by the shift list when another shift is selected; the payload is the new shift
    /// (null when none is left).
    /// </summary>
    class ShiftChangedEvent : CompositePresentationEvent<ShiftModel>
    {
    }
}
