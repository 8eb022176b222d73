// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.StaticIconsRenderer is used here but not held by this program.
// Draws an icon reel's icons where they stand (no reel spins): it takes the scene object's drawable icons in their draw
// order each frame. The image model is stored only (the stand-in engine draws nothing).
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using Monosyne;
using Monosyne.Graphics;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class StaticIconsRenderer : IIconsRenderer
    {
        private readonly IconReelIconsSceneObject _owner;
        private readonly Monosyne.Scene.V3.ColorCorrectionModel _imageModel;

        public StaticIconsRenderer(IconReelIconsSceneObject owner, Monosyne.Scene.V3.ColorCorrectionModel imageModel)
        {
            _owner = owner;
            _imageModel = imageModel;
        }

        /// <summary>The icons of the last frame, in draw order.</summary>
        public List<IconsInfo> Icons { get; } = new List<IconsInfo>();

        public void UseIcons(List<IconsInfo> drawableIcons, IComparer<IconsInfo> comparer)
        {
            Icons.Clear();
            if (drawableIcons != null)
                Icons.AddRange(drawableIcons);
            if (comparer != null)
                Icons.Sort(comparer);
        }

        /// <summary>Whether there was anything to draw.</summary>
        public bool RenderIcons(Game game, GameTime time, RenderContext renderSupport) => Icons.Count > 0;
    }
}
