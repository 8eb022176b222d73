/*
 * Redraws every reel entity at once from a grid of icon ids, with no motion. Each entity's reel
 * and line components pick an icon, and that icon is written into the entity's drawable component.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine
{
    using Monosyne.Entities;

    using global::ReelsEngine.Components;

    using System.Collections.Generic;

    internal static class FreeFallReelEngineExtension
    {
        public static void ForceUpdate(this FreeFallReelsEngine engine, List<List<int>> viewReels)
        {
            var reelIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var lineIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            var filter = engine.EntitiesEngine.GetFilterByIndex(reelIndex);
            // Every entity that carries the reel index component is visited.
            var entities = engine.EntitiesEngine.GetEntities(filter).Array;
            var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            for (var i = 0; i < entities.Length; i++)
            {
                var reel = entities[i].Get<int>(reelIndex);
                var line = entities[i].Get<int>(lineIndex);
                var newIcon = viewReels[line][reel]; // viewReels is transposed: [line][reel]

                entities[i].Set(drawableIndex, newIcon);
            }
        }
    }
}
