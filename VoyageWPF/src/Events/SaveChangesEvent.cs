using Microsoft.Practices.Prism.Events;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Asks for all pending changes to be saved; the payload is not used.
    /// </summary>
    class SaveChangesEvent : CompositePresentationEvent<object>
    {
    }
}
