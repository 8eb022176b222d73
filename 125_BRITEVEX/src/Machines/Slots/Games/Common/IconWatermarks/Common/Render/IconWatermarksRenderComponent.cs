namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Render
{
    using System.Collections.Generic;
    using global::BRITEVEX.Machines.Slots.Components;
    using global::ReelsEngine;
    using Monosyne;
    using Monosyne.Scene.V3;


    /// <summary>
    /// Provides functionality for handling <see cref="IconWatermarksRenderInfo"/>s prepared to draw.
    /// </summary>
    public class IconWatermarksRenderComponent : SlotComponentBase, IIconWatermarksRender
    {
        /// <summary>
        /// Game instance.
        /// </summary>
        private readonly Game _game;

        /// <summary>
        /// Gets link with reel engine, that must be watermarked.
        /// </summary>
        private readonly IIconWatermarksReelEngineProxy _iconWatermarksReelEngineProxy;

        /// <summary>
        /// Information that prepered to draw. 
        /// </summary>
        private List<IconWatermarksRenderInfo>[] _watermarkDrawInfos;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconWatermarksRenderComponent"/> class.
        /// </summary>
        /// <param name="game">Game instance.</param>
        /// <param name="iconWatermarksReelEngineProxy">Gets link with reel engine, that must be watermarked.</param>
        public IconWatermarksRenderComponent(Game game, IIconWatermarksReelEngineProxy iconWatermarksReelEngineProxy)
        {
            this._game = game;
            this._iconWatermarksReelEngineProxy = iconWatermarksReelEngineProxy;
        }

        /// <summary>
        /// Cleares <see cref="IconWatermarksRenderInfo"/>s for specific <see cref="ReelEngine"/>.
        /// </summary>
        /// <param name="reelEngineId">ReelEngined id, that gets from <see cref="IIconWatermarksReelEngineProxy"/>.</param>
        public void Clear(int reelEngineId)
        {
            // Throws if called before OnInitialize has built the per-engine lists; the id must lie
            // in 0..ReelEngineCount-1.
            this._watermarkDrawInfos[reelEngineId].Clear();
        }

        /// <summary>
        /// Adds new <see cref="IconWatermarksRenderInfo"/>.
        /// </summary>
        /// <param name="reelEngineId">ReelEngine id.</param>
        /// <param name="iconWatermarksRenderInfo">Information for rendering.</param>
        public void Add(int reelEngineId, IconWatermarksRenderInfo iconWatermarksRenderInfo)
        {
            // Entries pile up until the next Clear for this engine, which the update system does
            // at the start of each of its updates.
            this._watermarkDrawInfos[reelEngineId].Add(iconWatermarksRenderInfo);
        }

        /// <summary>
        /// Gets <see cref="IconWatermarksRenderInfo"/> for specific <see cref="ReelEngine"/>.
        /// </summary>
        /// <param name="reelEngineId">ReelEngine id.</param>
        /// <returns>Just link to inner collection with rendering information.</returns>
        public IReadOnlyList<IconWatermarksRenderInfo> GetWatermarkRenderInfos(int reelEngineId)
        {
            // Returns the live list, not a copy, so a renderer enumerating it sees every Add and
            // Clear made afterwards.
            return this._watermarkDrawInfos[reelEngineId];
        }

        /// <summary>
        /// Initialize component.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The lists must exist before the renderer nodes are added, because those nodes read
            // them through GetWatermarkRenderInfos.
            this._watermarkDrawInfos = this.PrepareIconWatermarksRenderInfos();

            this.FillIconWatermarksRendererNodes();
        }

        /// <summary>
        /// Dispose component.
        /// </summary>
        protected override void OnDispose()
        {
            // Only the lists are emptied; the renderer nodes added to the icon holders stay in the
            // scene.
            for (int reelEngineId = 0; reelEngineId < this._watermarkDrawInfos.Length; reelEngineId++)
            {
                this._watermarkDrawInfos[reelEngineId].Clear();
            }

            base.OnDispose();
        }

        /// <summary>
        /// Helps to fill <see cref="IconWatermarksRendererNode"/> for all <see cref="ReelEngine"/>s.
        /// </summary>
        private void FillIconWatermarksRendererNodes()
        {
            for (int reelEngineId = 0; reelEngineId < this._iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
            {
                this.AddIconWatermarksRendererNode(
                    reelEngineId,
                    this._iconWatermarksReelEngineProxy.GetStartIconFrameId(reelEngineId),
                    this._iconWatermarksReelEngineProxy.GetIconsHolderName(reelEngineId));
            }
        }

        /// <summary>
        /// Prepares 2-dimentional array to use.
        /// </summary>
        /// <returns>Information for rendering.</returns>
        private List<IconWatermarksRenderInfo>[] PrepareIconWatermarksRenderInfos()
        {
            // One list per reel engine, indexed by reel engine id, so a count of 3 gives slots 0,
            // 1 and 2.
            List<IconWatermarksRenderInfo>[] watermarkDrawInfos = new List<IconWatermarksRenderInfo>[this._iconWatermarksReelEngineProxy.ReelEngineCount];
            for (int reelEngineId = 0; reelEngineId < this._iconWatermarksReelEngineProxy.ReelEngineCount; reelEngineId++)
            {
                watermarkDrawInfos[reelEngineId] = new List<IconWatermarksRenderInfo>();
            }

            return watermarkDrawInfos;
        }

        /// <summary>
        /// Add new <see cref="IconWatermarksRendererNode"/> positioned relative to <see cref="AbstractNode"/> with specific id.
        /// </summary>
        /// <param name="reelEngineId">Engine id.</param>
        /// <param name="startIconFrameId">Stat frame id, relative to which node will be positioned.</param>
        /// <param name="iconsHolderId">Node Id for holder.</param>
        private void AddIconWatermarksRendererNode(int reelEngineId, string startIconFrameId, string iconsHolderId)
        {
            // Both nodes are looked up by id in the whole scene; if an id is not found, the
            // position or AddChild step below fails.
            AbstractNode startIconNode = ((AbstractNode)GameEnvironment.RootScene).BfSearch(startIconFrameId);
            ContainerNode iconsHolderNode = ((AbstractNode)GameEnvironment.RootScene).BfSearch<ContainerNode>(iconsHolderId);

            IconWatermarksRendererNode iconWatermarksRendererNode = new IconWatermarksRendererNode(reelEngineId, this._game, this);
            // The renderer takes the start icon frame's position, so watermark positions are
            // relative to that first icon frame.
            iconWatermarksRendererNode.TransformModel.Position = startIconNode.TransformModel.Position;

            // Adding the renderer to the icons holder makes the holder's transform apply to every
            // watermark the renderer draws.
            iconsHolderNode.AddChild(iconWatermarksRendererNode);
        }
    }
}
