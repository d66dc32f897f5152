using Microsoft.Practices.Prism.Events;
using VoyageWPF.Model;

namespace VoyageWPF.Events
{
    /// <summary>
    /// Published when a repeat rule is checked or unchecked; the payload is the rule.
    /// </summary>
    class RepeateRuleCheckChanged : CompositePresentationEvent<RepeateRuleModel>
    {
    }
}
