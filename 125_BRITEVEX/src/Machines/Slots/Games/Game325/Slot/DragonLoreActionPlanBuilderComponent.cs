/*
 * On initialization, builds the game's DragonLoreActionPlanBuilder and stores it in
 * GameEnvironment.ActionPlanBuilder. Its inputs come from the environment, from Params and from
 * DragonLoreConstants.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    public class DragonLoreActionPlanBuilderComponent : ActionPlanBuilderComponent
    {
        protected override void OnInitialize()
        {
            // The as cast yields null unless the reel engine is a FreeFallReelsEngine, so the
            // free-fall reel engine must already be in place.
            GameEnvironment.ActionPlanBuilder = new DragonLoreActionPlanBuilder(
                GameEnvironment.ReelEngine as FreeFallReelsEngine,
                GameEnvironment.LineModel,
                GameEnvironment.LineRenderObject,
                GameEnvironment.AnimIconRenderObject,
                DragonLoreConstants.AnimationName,
                DragonLoreConstants.ExplodeAnimationName,
                DragonLoreConstants.FallDelay,
                GameEnvironment.AnticipatorActivator,
                GameEnvironment.WildActivator,
                GameEnvironment.FeatureActivator,
                Params.WildIcons,
                Params.ScatterIcons,
                new global::ReelsEngine.BaseWildEnumerator(1),
                Params.DoubleIcons);
        }
    }
}
