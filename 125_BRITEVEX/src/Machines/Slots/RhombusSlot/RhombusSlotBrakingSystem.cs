/*
 * Braking system for reels whose heights are set per reel. When an entity stops, it drops the
 * acceleration component and adds braking info that carries the entity's position, its maximum
 * velocity and a per-reel vertical offset. RhombusSlotReelEngine also uses CalculateOffset to
 * shift entity start positions by the same amount.
 */
using Monosyne.Entities;
using Monosyne.Ext.Scene;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Components;
using ReelsEngine.Systems;

namespace BRITEVEX.Machines.Slots.RhombusSlot
{
    internal class RhombusSlotBrakingSystem : BrakingSystem
    {
        private readonly InternalReelsConfig _internalReelsConfig;
        private readonly IGameConfig _gameConfig;
        private readonly IReelsConfig _reelsConfig;
        private Index _maxVelocityIndex;
        private Index _positionIndex;
        private Index _reelIndex;
        public RhombusSlotBrakingSystem(Engine engine, InternalReelsConfig internalReelsConfig, IGameConfig gameConfig, IReelsConfig reelsConfig) : base(engine)
        {
            _internalReelsConfig = internalReelsConfig;
            _gameConfig = gameConfig;
            _reelsConfig = reelsConfig;
            // Component indexes are looked up once here, so StopEntity reads components by index.
            _maxVelocityIndex = engine.GetComponentIndex(ComponentNames.MaxVelocity);
            _positionIndex = engine.GetComponentIndex(ComponentNames.Position);
            _reelIndex = engine.GetComponentIndex(ComponentNames.ReelIndex);
        }

        protected override void StopEntity(Entity entity)
        {
            entity.RemoveComponent(ComponentNames.AccelerationInterpolate);

            var entityPosition = entity.Get<Monosyne.Vector2D>(_positionIndex);
            var velocity = entity.Get<Monosyne.Vector2D>(_maxVelocityIndex);
            var reel = entity.Get<int>(_reelIndex);
            var offset = CalculateOffset(reel);

            entity.AddComponent(ComponentNames.BrakingCalculationInfo, new BrakingCalculationInfo()
            {
                Position = entityPosition,
                Velocity = velocity,
                Offset = offset
            });
        }

        internal virtual Monosyne.Vector2D CalculateOffset(int reel)
        {
            // Half the unused rows times the symbol height: with symbol height 100, 5 lines and a
            // reel height of 3, the offset is 100 * (5 - 3) / 2 = 100, and a reel height of 2
            // gives 150.
            return new Monosyne.Vector2D(0, _internalReelsConfig.SymbolSize.Y * ((_reelsConfig.LineCount - _gameConfig.StaticConfig.ReelsHeight[reel]) / 2f));
        }
    }
}
