namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render.ViewUpdater.Nullable
{
    using System;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Nullable class for <see cref="IIconWatermarkViewUpdater"/> to remove null check everywhere.
    /// </summary>
    public class NullIconWatermarkViewUpdater : IIconWatermarkViewUpdater
    {
        /// <summary>
        /// Updates view with specific <see cref="AbstractNode"/>.
        /// </summary>
        /// <param name="node">Node that must be updated.</param>
        public void Update(AbstractNode node)
        {

        }
    }
}
