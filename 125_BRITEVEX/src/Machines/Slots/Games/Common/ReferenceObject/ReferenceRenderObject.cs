/*
 * Scene node that draws other nodes on behalf of ReferenceSource entries. Each Draw copies a
 * source's position, scale, size and any non-empty text onto its SourceSceneObject. It then
 * updates that object against this node's transform and draws it, so the referenced objects render
 * in this node's space with the reference's state.
 */
using System.Collections.Generic;
using Linq.Extras;
using Monosyne;
using BRITEVEX.AnimationActions.Common.ReferenceSource;
using Monosyne.Ext.Utils;
using Monosyne.Graphics;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.ReferenceObject
{
    public class ReferenceRenderObject : ContainerNode
    {
        /// <summary>
        /// Taken from the game in the constructor and passed to each source's Update.
        /// </summary>
        public GameTime _time;

        public List<ReferenceSource> ReferenceSources { get; private set; }

        protected Monosyne.Scene.V3.ColorCorrectionModel imageModel;

        public ReferenceRenderObject(Game game)
            : base(game, 0)
        {
            ReferenceSources = new List<ReferenceSource>();
            _time = game.GameTime;
        }

        public override void Draw(RenderContext renderContext)
        {
            // Nothing is drawn for an empty list, and entries without a scene object are skipped.
            if (ReferenceSources == null || ReferenceSources.Count == 0)
            {
                return;
            }

            foreach (var item in ReferenceSources)
            {
                var source = item.SourceSceneObject;
                if (source == null)
                {
                    continue;
                }

                source.TransformModel.Position = item.Position;
                source.TransformModel.Scale = item.Scale;

                source.BoundingRect.Height = item.Size.Height;
                source.BoundingRect.Width = item.Size.Width;

                if (!item.Text.IsNullOrEmpty())
                {
                    source.ChangeText(item.Text);
                }

                // Comes after the property copies so the new transform and size are applied before
                // Draw.
                source.Update(_time, TransformModel, EmptyModelCollection);
                source.Draw(renderContext);
            }
        }
    }
}
