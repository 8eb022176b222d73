/*
 * Creates the scene object that draws win lines, gives it the line.png texture from the config
 * folder, adds it under the lines_holder container and publishes it as
 * GameEnvironment.LineRenderObject. A ClearAllDrawableLinesEvent clears the drawable lines through
 * LineRenderUtils and is reported as handled; every other event goes to the base handler.
 */
using Core.Controllers.Infra.Events;
using Monosyne.Scene.V3;
using BRITEVEX.ReelsEngine;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Slots.Components.Utils;
using Game = BRITEVEX.Machines.Slots.Common.BaseGame.Game;

namespace BRITEVEX.Machines.Slots.Components
{
    public class LineRendererComponent : SlotComponentBase
    {
        private readonly Monosyne.Game _game;

        public LineRendererComponent(Monosyne.Game game)
        {
            _game = game;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e.IsSimpleEvent("ClearAllDrawableLinesEvent"))
            {
                HandleClearDrawableLines();
                return true;
            }
            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            var scene = GameEnvironment.RootScene;
            var lineRender = new LinesSceneObject(_game);
            lineRender.Texture = ResourceFactory.Load<Monosyne.Graphics.Texture2D>(ResourceFactory.GetConfigFolder() + "/line.png", lineRender);
            scene.BfSearch<ContainerNode>("lines_holder").AddChild(lineRender);
            GameEnvironment.LineRenderObject = lineRender;
        }
        
        /// <summary>
        /// Virtual so a subclass can clear a different lines object through ClearDrawableLines,
        /// which accepts any IReelsLinesObject.
        /// </summary>
        protected virtual void HandleClearDrawableLines()
        {
            ClearDrawableLines(GameEnvironment.LineRenderObject);
        }
		
        protected void ClearDrawableLines(IReelsLinesObject lineRender)
        {
            LineRenderUtils.ClearDrawableLines(lineRender);
        }
    }
}
