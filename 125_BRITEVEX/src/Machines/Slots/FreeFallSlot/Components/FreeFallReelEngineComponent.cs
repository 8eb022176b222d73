/*
 * Replaces the standard reel engine with a FreeFallReelsEngine, built from the icon render
 * objects, icon model, reel config and icon enumerator held in the game environment.
 */
using Monosyne;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.FreeFallSlot.Engine;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
  public class FreeFallReelEngineComponent : ReelEngineComponent
  {
    public FreeFallReelEngineComponent(Game game) :
      base(game)
    {
    }

    protected override ReelEngine CreateReelEngine(Game game)
    {
      return new FreeFallReelsEngine(
        game, 
        GameEnvironment.IconRenderObject, 
        GameEnvironment.AnimIconRenderObject, 
        GameEnvironment.IconModel, 
        GameEnvironment.ReelConfig,
        GameEnvironment.IconEnumerator);
    }
  }
}
