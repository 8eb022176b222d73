namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render
{
    using Monosyne;
    using Monosyne.Scene.V3;
    using ViewUpdater;

    /// <summary>
    /// Inforamation for rendering of <see cref="IIconWatermarkViewUpdater"/>.
    /// </summary>
    public class IconWatermarksRenderInfo
    {
        /// <summary>
        /// <see cref="AbstractNode"/> that must be drawed. 
        /// </summary>
        public readonly AbstractNode Node;

        /// <summary>
        /// Position for rendering.
        /// </summary>
        public readonly Vector2D Position;

        /// <summary>
        /// Specific class for custom rendering (render algorythm).
        /// </summary>
        public readonly IIconWatermarkViewUpdater ViewUpdater;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksRenderInfo"/> class.
        /// </summary>
        /// <param name="node">Node that must be drawed.</param>
        /// <param name="position">Position for rendering.</param>
        /// <param name="viewUpdater">Specific class for custom rendering (render algorythm).</param>
        public IconWatermarksRenderInfo(AbstractNode node, Vector2D position, IIconWatermarkViewUpdater viewUpdater)
        {
            // Position already holds the icon position plus the location offset; the renderer uses
            // it without change.
            this.Node = node;
            this.Position = position;
            this.ViewUpdater = viewUpdater;
        }
    }
}
