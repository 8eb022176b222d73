/*
 * Holds the snowball-wild icon constants and a component that refreshes reel icons after a bonus
 * game. On BonusGameEndedEvent, each entity without a position-in-reel value gets a new drawable
 * id from the icon enumerator, keyed by its reel and enumeration number. Other entities keep their
 * ids. The component indexes are looked up once in OnInitialize, which must run before any event
 * is handled.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.Slot
{
    using BRITEVEX.Machines.Slots.Components;

    internal class AllStarsChristmasConstants
    {
        /// <summary>
        /// Icons 11 to 18 are the snowball wilds that ActivateWildAnimation looks for.
        /// </summary>
        public static readonly int[] SnowballWilds = { 11, 12, 13, 14, 15, 16, 17, 18 };
        /// <summary>
        /// Every snowball wild maps to 23, the sticky wild, in the icon model's mappings.
        /// </summary>
        public static readonly System.Collections.Generic.KeyValuePair<int, int>[] MappingIcons = { new System.Collections.Generic.KeyValuePair<int, int>(11, 23),
            new System.Collections.Generic.KeyValuePair<int, int>(12, 23), new System.Collections.Generic.KeyValuePair<int, int>(13, 23),
            new System.Collections.Generic.KeyValuePair<int, int>(14, 23), new System.Collections.Generic.KeyValuePair<int, int>(15, 23),
            new System.Collections.Generic.KeyValuePair<int, int>(16, 23), new System.Collections.Generic.KeyValuePair<int, int>(17, 23),
            new System.Collections.Generic.KeyValuePair<int, int>(18, 23) };

        public const int StickyWildIndex = 23;
        /// <summary>
        /// Icon 30 is registered as an extra wild that draws as 23, and it is written to stopped
        /// cells after a throw.
        /// </summary>
        public const int AdditionalStickyWildIndex = 30;
    }

    internal class AllStarsChristmasEndBonusGameComponent : SlotComponentBase
    {
        private Monosyne.Entities.Engine _engine;
        private Monosyne.Entities.Index _drawableIndex;
        private Monosyne.Entities.Index _reelIndex;
        private Monosyne.Entities.Index _enumerationIndex;
        private Monosyne.Entities.Index _positionInReelIndex;

        protected override void OnInitialize()
        {
            _engine = GameEnvironment.ReelEngine.EntitiesEngine;
            _drawableIndex = _engine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.DrawableIndex);
            _reelIndex = _engine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.ReelIndex);
            _enumerationIndex = _engine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.EnumerationIndex);
            _positionInReelIndex = _engine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.PositionInReel);
        }

        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            if (e is Machines.Controllers.Events.BonusGameEndedEvent)
            {
                UpdateDrawableIconsId();
            }

            // The event still reaches the base handler after the update.
            return base.HandleEvent(e);
        }

        private void UpdateDrawableIconsId()
        {
            // A null entity array means there is nothing to update.
            var entities = _engine.GetAllEntities().Array;
            if (entities == null)
            {
                return;
            }

            for (var j = 0; j < entities.Length; j++)
            {
                // Entities with a position-in-reel value are skipped, so only the rest are
                // re-enumerated.
                if (entities[j].Get<int?>(_positionInReelIndex).HasValue)
                {
                    continue;
                }

                var number = entities[j].Get<uint>(_enumerationIndex);
                var drawableId = GameEnvironment.IconEnumerator.GetNext(entities[j].Get<int>(_reelIndex), number);
                entities[j].Set(_drawableIndex, drawableId);
            }
        }
    }
}
