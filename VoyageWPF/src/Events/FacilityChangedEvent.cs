using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published when another facility is selected; the payload is the new facility (null when none).
    /// </summary>
    class FacilityChangedEvent : CompositePresentationEvent<FacilityModel>
    {
    }
}
