/*
 * Fades a FadeNode over a canvas. Fade-in goes from 0 to 1 over 1000 ms, and fade-out goes from 1
 * to 0 over 2000 ms. The constructor picks the duration and end values from the mode and creates
 * the node at its start value. Animate adds the node, interpolates Fade linearly on the game's
 * frame pulse, waits out the same duration and then removes the node. Dispose removes and disposes
 * the node.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Scene;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.LottoBonus.Animation
{
    public class LottoFadeAnimator : IDisposable
    {
        public enum Mode
        {
            FadeIn = 0,
            FadeOut = 1
        }

        private const int FadeInDuration = 1000; // milliseconds
        private const int FadeOutDuration = 2000; // milliseconds
        private const float FadedOut = 0.0f;
        private const float FadedIn = 1.0f;
        private readonly Game _game;
        private readonly ContainerNode _canvas;
        private readonly int _fadeDuration;
        private readonly float _fadeStart;
        private readonly float _fadeEnd;
        private readonly FadeNode _fadeNode;

        public LottoFadeAnimator(Game game, ContainerNode canvas, Mode mode)
        {
            _game = game;
            _canvas = canvas;

            // A Mode value outside the two cases leaves the duration and both end values at zero.
            switch (mode)
            {
                case Mode.FadeIn:
                    _fadeDuration = FadeInDuration;
                    _fadeStart = FadedOut;
                    _fadeEnd = FadedIn;
                    break;
                case Mode.FadeOut:
                    _fadeDuration = FadeOutDuration;
                    _fadeStart = FadedIn;
                    _fadeEnd = FadedOut;
                    break;
            }
            
            // Creating the node at the start value means it shows the right opacity from the first
            // frame after it is added.
            _fadeNode = new FadeNode(game, _fadeStart);
        }

        public async Task Animate()
        {
            _canvas.AddChild(_fadeNode);
            // The wait covers the interpolation's duration, and the using block disposes the
            // animator before the node is removed.
            using (var animator = new Animator(_game.FramePulse))
            {
                animator.LinearInterpolation(_fadeDuration, _fadeStart, _fadeEnd, v => _fadeNode.Fade = v);

                await GameTimer.Wait(_fadeDuration, _canvas.GetFramePulse());
            }
            _canvas.RemoveChild(_fadeNode);
        }

        public void Dispose()
        {
            _canvas.RemoveChild(_fadeNode);
            _fadeNode.Dispose();
        }
    }
}
