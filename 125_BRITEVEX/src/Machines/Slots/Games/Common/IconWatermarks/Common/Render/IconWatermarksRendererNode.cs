namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render
{
    using Monosyne;
    using Monosyne.Graphics;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Renders icon watermarks of a reel engine.
    /// </summary>
    public class IconWatermarksRendererNode : ControlNode
    {
        /// <summary>
        /// Related reel engine index.
        /// </summary>
        private readonly int _reelEngineId;

        /// <summary>
        /// Provides render information.
        /// </summary>
        private readonly IIconWatermarksRender _iconWatermarksRender;

        /// <summary>
        /// Current time.
        /// </summary>
        private GameTime _time;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksRendererNode"/> class.
        /// </summary>
        /// <param name="reelEngineId">Reel engine index.</param>
        /// <param name="game">Game.</param>
        /// <param name="iconWatermarksRender">Provides render information.</param>
        public IconWatermarksRendererNode(int reelEngineId, Game game, IIconWatermarksRender iconWatermarksRender)
            : base(game, 0)
        {
            this._reelEngineId = reelEngineId;
            this._iconWatermarksRender = iconWatermarksRender;
            // The GameTime taken at construction is reused for every draw-time Update of the
            // watermark nodes.
            this._time = game.GameTime;
        }

        /// <summary>
        /// Draws node.
        /// </summary>
        /// <param name="renderContext">Render context in graphics.</param>
        public override void Draw(RenderContext renderContext)
        {
            // The same static resource node can appear in several entries, so its position is set
            // again just before each draw.
            foreach (IconWatermarksRenderInfo iconWatermarksRenderInfo in this._iconWatermarksRender.GetWatermarkRenderInfos(this._reelEngineId))
            {
                iconWatermarksRenderInfo.Node.TransformModel.Position = iconWatermarksRenderInfo.Position;
                // The node is updated under this renderer's transform, so the stored position acts
                // as an offset from the start icon frame.
                iconWatermarksRenderInfo.Node.Update(this._time, this.TransformModel, EmptyModelCollection);

                // The view updater runs after the transform update and before the draw, so its
                // changes show up in this frame.
                iconWatermarksRenderInfo.ViewUpdater.Update(iconWatermarksRenderInfo.Node);

                iconWatermarksRenderInfo.Node.Draw(renderContext);
            }
        }
    }
}
