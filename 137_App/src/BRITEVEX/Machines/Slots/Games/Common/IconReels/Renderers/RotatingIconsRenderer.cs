// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers.RotatingIconsRenderer is used here but not held by this program.
// Draws an icon reel's icons while some of its cells spin: the scene object's drawable icons in their draw order each
// frame, the spinning cells' icons coming from the rotation provider. The image model, symbol size, icon grid and inset
// are stored only (the stand-in engine draws nothing).
using System;
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using Monosyne;
using Monosyne.Graphics;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReels.Renderers
{
    public partial class RotatingIconsRenderer : IIconsRenderer, IDisposable
    {
        private readonly IconReelIconsSceneObject _owner;
        private IconReelRotationProvider _rotationProvider;

        public RotatingIconsRenderer(IconReelIconsSceneObject owner, Monosyne.Scene.V3.ColorCorrectionModel imageModel, Vector2D symbolSize, Size iconSize, IconReelRotationProvider rotationProvider, float inset)
        {
            _owner = owner;
            _rotationProvider = rotationProvider;
            SymbolSize = symbolSize;
            IconSize = iconSize;
            Inset = inset;
        }

        public Vector2D SymbolSize { get; }

        public Size IconSize { get; }

        public float Inset { get; }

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

        /// <summary>Whether there was anything to draw: the icons, or cells still spinning.</summary>
        public bool RenderIcons(Game game, GameTime time, RenderContext renderSupport) =>
            Icons.Count > 0 || (_rotationProvider?.HasAnyActiveIcons() ?? false);

        public virtual void Dispose()
        {
            _rotationProvider = null;
            Icons.Clear();
        }
    }
}
