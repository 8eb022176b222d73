/*
 * Puts reel symbol entities into one of two motion states for the free-fall engine. HideEntity
 * parks an entity one symbol height outside the slot, with zero velocity and no line. MoveEntityTo
 * gives an entity a target line and the data a braking calculation needs to move it there. The
 * position and line component indexes are resolved once in the constructor and reused on every
 * call.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot.Engine
{
    using Monosyne.Entities;

    using global::ReelsEngine;
    using global::ReelsEngine.Components;

    using Vector2 = Monosyne.Vector2D;

    internal class EntityHelper
    {
        #region Constructors

        public EntityHelper(Engine engine, InternalReelsConfig config)
        {
            this._config = config;
            this._lineIndex = engine.GetComponentIndex(ComponentNames.LineIndex);
            this._positionIndex = engine.GetComponentIndex(ComponentNames.Position);
        }

        #endregion

        #region Methods

        public void HideEntity(Entity entity)
        {
            entity.AddComponent(ComponentNames.Velocity, Vector2.Zero);
            entity.AddComponent(ComponentNames.RelocatedFlag, 1);

            var position = entity.Get<Vector2>(this._positionIndex);
            // Places the entity one symbol height before the configured offset on Y and keeps X;
            // for example, offset 40 and symbol height 120 give Y = -80.
            position.Y = this._config.Offset.Y - this._config.SymbolSize.Y;
            entity.Set(this._positionIndex, position);
            // Line -1 lies outside the 0-based line range, so the entity sits on no line.
            entity.Set(this._lineIndex, -1);
        }

        public void MoveEntityTo(Entity entity, int toLine, Vector2 velocity)
        {
            var position = entity.Get<Vector2>(this._positionIndex);
            entity.AddComponent(ComponentNames.MaxVelocity, velocity);
            entity.AddComponent(ComponentNames.Velocity, Vector2.Zero);
            entity.Set(this._lineIndex, toLine);
            // The position is read before the line changes, so the braking info records where the
            // move starts together with the maximum velocity, while the actual velocity starts at
            // zero.
            entity.AddComponent(ComponentNames.BrakingCalculationInfo, new BrakingCalculationInfo { Position = position, Velocity = velocity });
        }

        #endregion

        #region Fields

        private readonly InternalReelsConfig _config;

        private readonly Index _positionIndex;
        private readonly Index _lineIndex;

        #endregion
    }
}
