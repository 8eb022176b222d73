/*
 * Non-generic contract that builds its state from a spin response, takes a feature context, and
 * creates interval actions by id.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureContainer.Core.Abstracts
{
    public interface IContainer
    {
        void Build(SpinResponseEx response);
        AbstractIntervalAction CreateAnimationById(string id);
        void SetFeatureContext(FeatureContext featureContext);
    }
}
