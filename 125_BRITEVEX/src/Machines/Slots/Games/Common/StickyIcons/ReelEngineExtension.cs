/*
 * Extension methods that keep "sticky" icons as entities in the entity engine and project them
 * onto the stopped reels. CreateStickyIconEntity builds an entity with position, drawable, reel,
 * line and visibility components plus the sticky marker, then registers it. GetStickyEntities
 * finds them again through a filter on that marker component, and the lookup, removal and apply
 * methods all iterate that filtered set. ApplyStickyWilds copies each sticky entity's drawable
 * index onto the stopped reel entity at the same reel and line.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Common.StickyIcons
{
    public static class ReelEngineExtension
    {
        /// <summary>
        /// Resolves the marker component name to its index, turns that index into a filter and
        /// returns the entities matching it, so only entities created with the sticky marker are
        /// included.
        /// </summary>
        public static IArrayHolder<Entity> GetStickyEntities(this Engine engine)
        {
            var stickyIndex = engine.GetComponentIndex(StickyIconSystem.StickyIconMarker);
            var filter = engine.GetFilterByIndex(stickyIndex);
            return engine.GetEntities(filter);
        }

        public static Entity GetStickyIconEntity(this ReelEngine engine, int reel, int line, int drawableIndex)
        {
            var lineIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            var reelIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableIdIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            // Linear scan over every sticky entity; the first one whose reel, line and drawable
            // index all match is returned, and null means no such sticky icon exists.
            foreach (var tEntity in engine.EntitiesEngine.GetStickyEntities().Array)
            {
                var entityReelIndex = tEntity.Get<int>(reelIndex);
                var entityLineIndex = tEntity.Get<int>(lineIndex);
                var entityDrawableIndex = tEntity.Get<int>(drawableIdIndex);
                if (entityReelIndex == reel && entityLineIndex == line && entityDrawableIndex == drawableIndex) return tEntity;
            }
            return null;
        }

        public static Entity CreateStickyIconEntity(this ReelEngine engine, int reelIndex, int lineIndex, int drawbleId)
        {
            // The entity belongs to the reel engine's entity engine. Its x position is ceil(reel *
            // SymbolSize.X + Offset.X) and its y position is line * SymbolSize.Y with no offset;
            // for example, reel 2 with SymbolSize.X 150.3 and Offset.X 10 gives ceil(310.6) = 311.
            var entity = new Entity(engine.EntitiesEngine);

            // positioning specific components must be included in every generated entity
            // => entities can be moved along the mandatory positioning component even after animation
            entity.AddComponent(ComponentNames.Position, new Vector2D((float)Math.Ceiling(reelIndex * engine.ReelConfig.SymbolSize.X + engine.ReelConfig.Offset.X), lineIndex * engine.ReelConfig.SymbolSize.Y));
            entity.AddComponent(ComponentNames.DrawableIndex, drawbleId);
            entity.AddComponent(ComponentNames.ReelIndex, reelIndex);
            entity.AddComponent(ComponentNames.LineIndex, lineIndex);
            entity.AddComponent(ComponentNames.Visible, true);

            // This marker is what GetStickyEntities filters on; without it the entity would not be
            // seen by the lookup, removal or apply methods.
            entity.AddComponent(StickyIconSystem.StickyIconMarker, true);
            entity.Register();

            return entity;
        }
        
        public static void RemoveAllStickyIconEntities(this Engine engine)
        {
            foreach (var entity in engine.GetStickyEntities().Array)
            {
                entity.Unregister();
            }
        }

        /// <summary>
        /// For each sticky entity, reads its reel, line and drawable values and asks the stopped
        /// entity at that reel and line to take the same drawable value under the drawable
        /// component index.
        /// </summary>
        public static void ApplyStickyWilds(this ReelEngine engine)
        {
            var lineIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            var reelIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var drawableIdIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

            var entities = engine.EntitiesEngine.GetStickyEntities().Array;
            foreach (var entity in entities)
            {
                var entityReelIndex = entity.Get<int>(reelIndex);
                var entityLineIndex = entity.Get<int>(lineIndex);
                var entityDrawableIndex = entity.Get<int>(drawableIdIndex);

                engine.GetStopedEntity(entityReelIndex, entityLineIndex).TrySetEntityIndex(drawableIdIndex, entityDrawableIndex);
            }
        }
    }
}
