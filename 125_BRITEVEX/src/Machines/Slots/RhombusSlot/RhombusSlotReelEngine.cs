/*
 * Reel engine that swaps in RhombusSlotBrakingSystem after the base systems are created. After the
 * base entities are placed, it subtracts that system's per-reel offset from the position of every
 * entity on each reel.
 */
using Monosyne.Entities;
using Monosyne.Ext.Scene;
using ReelsEngine;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.Components;
using ReelsEngine.Systems;

namespace BRITEVEX.Machines.Slots.RhombusSlot
{
    internal class RhombusSlotReelEngine : ReelEngine
    {
        private readonly IGameConfig _gameConfig;

        public RhombusSlotReelEngine(Monosyne.Game game, BRITEVEX.ReelsEngine.IReelsIconsObject iconRenderObject, BRITEVEX.ReelsEngine.IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator, IGameConfig gameConfig) : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator)
        {
            _gameConfig = gameConfig;
        }

        protected override void CreateSystems()
        {
            base.CreateSystems();

            // Replaces the braking system that the base just created; ReplacePositions later casts
            // brakingSystem to this type.
            brakingSystem = new RhombusSlotBrakingSystem(base.EntitiesEngine, base.InternalConfig, _gameConfig, base.ReelConfig);
        }

        protected override void InitializeEntities()
        {
            base.InitializeEntities();
            ReplacePositions();
        }

        private void ReplacePositions()
        {
            var positionIndex = base.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            // Throws InvalidCastException if brakingSystem is not a RhombusSlotBrakingSystem, so
            // CreateSystems must have run first.
            var rhombusSlotBrakingSystem = (RhombusSlotBrakingSystem)brakingSystem;
            for (var i = 0; i < base.InternalConfig.ReelCount; i++)
            {
                foreach(var entity in base.EntityCache[i])
                {
                    var position = entity.Get<Monosyne.Vector2D>(positionIndex);
                    // Stores the shifted value as the Position component: with offset (0, 100),
                    // position (40, 300) becomes (40, 200).
                    entity.AddComponent(ComponentNames.Position, position - rhombusSlotBrakingSystem.CalculateOffset(i));
                }
            }
        }
    }
}
