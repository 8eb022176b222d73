// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions.TransformedStickyIconsFeatureViewDto is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.Actions.SceneExtentionActions
{
    public partial class TransformedStickyIconsFeatureViewDto
    {
        /// <summary>
        /// Virtual auto-property with a public setter: it stays null until a caller assigns it, and
        /// a derived class may override the getter or the setter.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> NewStickyIcons { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> StickyIcons { get; set; }
        /// <summary>
        /// Typed as IEnumerable, so if a LINQ query is assigned, the query runs again on each
        /// enumeration instead of being stored once.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> StickyIconsToAnim { get; set; }
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> StickyInWinLines { get; set; }
        /// <summary>
        /// Same shape as the four above; nothing here checks the five against each other, so one
        /// position may appear in several of them.
        /// </summary>
        public virtual global::System.Collections.Generic.IEnumerable<global::BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons.ReelLinePositionIconInfo> UnstickyIcons { get; set; }
    }
}
