/*
 * Moves a scene node toward a world-space point over a fixed duration as a frame-driven animation.
 * The constructor starts a quintic ease-in-out tween from the node's current world position. Each
 * MoveNext advances the tween by the frame time and writes its value back as a position local to
 * the node's parent. Completion is signalled through AnimatingTask, which finishes once the tween
 * reports Completed.
 */
using System.Threading.Tasks;
using Monosyne;
using Monosyne.ExtraContainers.Collections;
using Monosyne.RendererImpl.V3;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

using SF.Common.TinyTween;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.Service;
using SF.Common.Utils;
using SF.Common.View;

using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Controller;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Presenter.Animator;
using BRITEVEX.PuzzleCardGame.Game.Minigame.Storage;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.Animation;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.Background;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.Browser;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.Transition;
using BRITEVEX.PuzzleCardGame.Game.Minigame.View.VideoSprite;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View.Rounds;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View.Rounds.Background;
using BRITEVEX.PuzzleCardGame.Game.RulesInfo.View;
using BRITEVEX.PuzzleCardGame.Game.TutorialPath.View;
using BRITEVEX.PuzzleCardGame.UI.Model;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

using _BrowserAssets = BRITEVEX.PuzzleCardGame.Game.Minigame.View.Minigame_Assets;
using _CommonAssets = BRITEVEX.PuzzleCardGame.Common.Assets;

using static Monosyne.RendererImpl.XnaExtensions;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public class MoveCoinAnimation: IAnimation
    {
        private readonly AbstractNode _node;
        /// <summary>
        /// Completed with true on the frame the tween finishes, and exposed as AnimatingTask so
        /// callers can await the move instead of polling MoveNext.
        /// </summary>
        private readonly TaskCompletionSource<bool> _completionSource;
        private readonly Vector2Tween _tween;

        public MoveCoinAnimation(AbstractNode node, Vector2D target, float duration)
        {
            _completionSource = new TaskCompletionSource<bool>();

            _node = node;
            // The start point is captured here, so any movement of the node between construction
            // and the first MoveNext is overwritten by the tween's path.
            var source = node.TransformModel.WorldTransform.Position;
            _tween = new Vector2Tween();
            _tween.Start(source, target, duration, ScaleFuncs.QuinticEaseInOut);
        }

        public Task AnimatingTask => _completionSource.Task;

        /// <summary>
        /// Returns true once finished. On the completing frame the node is moved to the target.
        /// </summary>
        public bool MoveNext(float dt)
        {
            _tween.Update(dt);
            if (_tween.State == TweenState.Completed)
            {
                // Tween values are world coordinates, so they go through the parent's
                // world-to-local transform before being assigned. For example, with a parent
                // translated to (100, 0) and no rotation or scale, a tween value of (150, 20)
                // becomes local (50, 20).
                _node.TransformModel.Position = _node.Parent.CalculateWorldToLocal(_tween.CurrentValue);
                _completionSource.SetResult(true);
            }
            else
            {
                var positionTransfored = _node.Parent.CalculateWorldToLocal(_tween.CurrentValue);
                _node.TransformModel.Position = positionTransfored;
            }

            // The return value comes from the task state, not the tween state, so it turns true
            // only once SetResult has run.
            return AnimatingTask.IsCompleted;
        }
    }
}
