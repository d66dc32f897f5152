/*
 * Declares a Prism event with a plain object payload and no members.
 */
using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    class UpdateSchedulePointsDescriptionEvent : CompositePresentationEvent<object>
    {

    }
}
