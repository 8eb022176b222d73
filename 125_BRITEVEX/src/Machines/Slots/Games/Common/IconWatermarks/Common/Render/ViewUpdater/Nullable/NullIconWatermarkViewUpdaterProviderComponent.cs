/*
 * Provides a view updater that does nothing, handed out for every icon, so render infos always
 * carry a non-null updater.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater.Nullable
{
    using System;
    using global::BRITEVEX.Machines.Slots.Components;

    /// <summary>
    /// Just nullable implementation of IIconWatermarkViewUpdaterProvider.
    /// </summary>
    public class NullIconWatermarkViewUpdaterProviderComponent : SlotComponentBase, IIconWatermarkViewUpdaterProvider
    {
        /// <summary>
        /// Nullable <see cref="IIconWatermarkViewUpdaterProvider"/> to remove nulls.
        /// </summary>
        private readonly NullIconWatermarkViewUpdater _nullableViewUpdater = new NullIconWatermarkViewUpdater();

        /// <summary>
        /// All arguments are ignored, and every call returns the same shared instance.
        /// </summary>
        public IIconWatermarkViewUpdater GetViewUpdater(int reelEngineId, int reelId, int lineId, int drawId, uint enumIndex)
        {
            return this._nullableViewUpdater;
        }
    }
}
