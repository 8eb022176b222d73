/*
 * Reel engine component that creates RhombusSlotReelEngine and wires it with the icon render
 * objects, icon model, reel configuration, icon enumerator and game configuration taken from
 * GameEnvironment.
 */
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine;
namespace BRITEVEX.Machines.Slots.RhombusSlot
{
    internal class RhombusSlotReelEngineComponent : ReelEngineComponent
    {
        public RhombusSlotReelEngineComponent(Monosyne.Game game) : base(game)
        {
        }

        protected override ReelEngine CreateReelEngine(Monosyne.Game game)
        {
            return new RhombusSlotReelEngine(Game, GameEnvironment.IconRenderObject, GameEnvironment.AnimIconRenderObject, GameEnvironment.IconModel, GameEnvironment.ReelConfig, GameEnvironment.IconEnumerator, GameEnvironment.GameConfig);
        }
    }

}
