/*
 * Builds itself from a spin response, takes a feature context through SetFeatureContext, and
 * creates interval actions by id.
 */
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.BaseFeatureContainerElements.Core.Abstracts
{
    public interface IContainer
    {
        void Build(SpinResponseEx response);
        AbstractIntervalAction CreateAnimationById(string id);
        void SetFeatureContext(FeatureContext featureContext);
    }
}
