/*
 * Wraps a Monosyne FadeNode so the mini-game engine can set its fade level and draw order and
 * place it in the scene; disposing the wrapper disposes the node.
 */
using Monosyne;
using Monosyne.Ext.Scene;
using Monosyne.Scene.V3;
using Monosyne.Components;
using MinigameEngine.Infrastructure.Interface;

namespace BRITEVEX.Machines.MiniGames.Infra
{
    public class MinigameFadeElement : IFadeElement
    {
        private readonly FadeNode _fade;

        public MinigameFadeElement(ContainerNode gameComponent, float fade)
        {
            _fade = new FadeNode(gameComponent.Game, fade);
        }

        public void Dispose()
        {
            _fade.Dispose();
        }

        public int DrawOrder { get { return _fade.DrawOrder; } set { _fade.DrawOrder = value; } }

        public float Fade
        {
            get { return _fade.Fade; }
            set { _fade.Fade = value; }
        }

        public AbstractNode SceneElement => _fade;
    }
}
