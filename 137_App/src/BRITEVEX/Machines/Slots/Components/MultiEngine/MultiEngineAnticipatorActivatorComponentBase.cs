// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnticipatorActivatorComponentBase is used here but not held by this program.
// The multi-engine machines' anticipator activators as a slot component: one activator per reel engine, over as many
// reels as that engine's reel config has (a multi-engine machine's own slot params give no columns: -1); the first is the game's.
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineAnticipatorActivatorComponentBase : global::BRITEVEX.Machines.Slots.Components.AnticipatorActivatorComponent
    {
        private readonly MultiEngineReelConfigComponent _configComponent;

        public MultiEngineAnticipatorActivatorComponentBase(MultiEngineReelConfigComponent configComponent)
        {
            _configComponent = configComponent;
        }

        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.IReelAnimationActivator> AnticipatorActivators { get; set; }

        protected override IReelAnimationActivator CreateAnticipatorActivator(AbstractNode rootScene)
        {
            var convention = new AnimationNameConvention(GameEnvironment.GameConfig.AnticipationConfig.AnticipationIcons);
            AnticipatorsContainer = rootScene.BfSearch("anticipators");
            AnticipatorsBgContainer = rootScene.BfSearch("anticipators_bg");
            AnticipatorActivators = _configComponent.ReelConfigs.Select(config => (IReelAnimationActivator)new CompositeReelAnimationActivator(
                new AnticipatorActivator(AnticipatorsContainer, config.ReelCount, convention),
                new AnticipatorActivator(AnticipatorsBgContainer, config.ReelCount, convention))).ToList();
            return AnticipatorActivators[0];
        }
    }
}
