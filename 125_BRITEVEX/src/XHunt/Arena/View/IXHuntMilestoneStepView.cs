/*
 * Exposes the scene node of one step view on the milestone trail.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.View
{
    public interface IXHuntMilestoneStepView
    {
        AbstractNode Node { get; }
    }
}
