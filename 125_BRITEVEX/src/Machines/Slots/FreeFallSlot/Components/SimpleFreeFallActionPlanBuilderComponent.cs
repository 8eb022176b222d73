/*
 * Installs a FreeFallActionPlanBuilder as the game environment's action plan builder. It is wired
 * to the free-fall reel engine, the line and icon render objects, the three activators, and the
 * wild and scatter icons from Params, with the constants below as animation names and fall delay.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  public class SimpleFreeFallActionPlanBuilderComponent : ActionPlanBuilderComponent
  {
    const string AnimationName = "anim0";
    const string BangAnimationName = "anim1";
    const int FallDelay = 200;

    protected override void OnInitialize()
    {
      // The reel engine is passed through an as-cast, so the builder receives null when the engine
      // is not a FreeFallReelsEngine.
      GameEnvironment.ActionPlanBuilder = new FreeFallActionPlanBuilder (
        GameEnvironment.ReelEngine as FreeFallReelsEngine,
        GameEnvironment.LineModel,
        GameEnvironment.LineRenderObject,
        GameEnvironment.AnimIconRenderObject,
        AnimationName, BangAnimationName, FallDelay,
        GameEnvironment.AnticipatorActivator,
        GameEnvironment.WildActivator,
        GameEnvironment.FeatureActivator,
        Params.WildIcons, Params.ScatterIcons,
        new global::ReelsEngine.BaseWildEnumerator(1));
    }
  }
}
