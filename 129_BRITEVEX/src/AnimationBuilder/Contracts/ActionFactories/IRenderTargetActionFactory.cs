/*
 * Creates actions assigning an object a render target by id, or removing its render target.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationBuilder.Contracts.ActionFactories
{
    public interface IRenderTargetActionFactory
    {
        AbstractIntervalAction CreateSetRenderTargetAction(string objectId, string renderTargetId);
        
        AbstractIntervalAction CreateRemoveRenderTargetAction(string objectId);
	}
}
