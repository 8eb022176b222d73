/*
 * Registers an UpdateIconSystem, built from the reel entities engine, the icon enumerator and the
 * reel config, so that it updates right after the braking calculation system.
 */
using System.Linq;
using ReelsEngine.Systems;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class UpdateIconInfoComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            _updateIconSystem = new UpdateIconSystem(
                GameEnvironment.ReelEngine.EntitiesEngine, GameEnvironment.IconEnumerator, GameEnvironment.ReelConfig);
            
            // First throws InvalidOperationException when no active BrakingCalculationSystem is
            // registered.
            var reelEngine = GameEnvironment.ReelEngine;

            // make sure UpdateIconSystem is being invoked after BrakingCalculationSystem
            _updateIconSystem.UpdateOrder = reelEngine.EntitiesEngine.SortedSystemCollection.ActiveSystems.Collection
                .First(x => x is BrakingCalculationSystem).UpdateOrder + 1;

            // Registered only after UpdateOrder is set, so it goes into the sorted collection at
            // that position.
            _updateIconSystem.Register();
        }

        private UpdateIconSystem _updateIconSystem;
    }
}
