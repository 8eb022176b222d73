/*
 * Manages the question-mark tile views on the board using a pool of unused views and a map from
 * board position to the view shown there. CreateQMarkViews fills the pool. RenderQMarks returns
 * shown views to the pool, then places one view for each question mark whose level is not zero.
 * The level methods update the view at a position, first taking one from the pool or creating one
 * if that position has none. Both collections start null, so CreateQMarkViews has to run before
 * RenderQMarks, and RenderQMarks before ShowLevelUp.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using SF.Common.View;
using BRITEVEX.BoardGame;
using BRITEVEX.SlotSnakes.Board.Models.Board;
using XLog;
using Monosyne.Ext;
using Logger = XLog.Logger;

namespace BRITEVEX.SlotSnakes.Board.View.QMarks
{
    public class SlotSnakeQMarkAnimation : IDisposable
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("SlotSnakeQMarkAnimation");

        private readonly IUIFactory _uiFactory;
        
        private readonly BoardPositionCalculator _positionCalculator;

        private readonly Monosyne.Scene.V3.ContainerNode _background;

        /// <summary>
        /// Keys are board positions; Dictionary.Add throws on a duplicate key, so two question
        /// marks at the same position make RenderQMarks throw.
        /// </summary>
        private Dictionary<int,SlotSnakeQMarkView> _qMarksViews;
        /// <summary>
        /// Views that are off the scene and reset to level 0, ready to be reused.
        /// </summary>
        private List<SlotSnakeQMarkView> _cachedQMarksViews;

        public SlotSnakeQMarkAnimation(IUIFactory uiFactory, BoardPositionCalculator positionCalculator, Monosyne.Scene.V3.ContainerNode background)
        {
            _uiFactory = uiFactory;
            _positionCalculator = positionCalculator;
            _background = background;
        }

        /// <summary>
        /// Returns when no tile is shown at all, so with every level at zero nothing is added here.
        /// ShowLevelUp has no such early return.
        /// </summary>
        public async Task ShowLevelUpImmediately(int position, int level, CancellationToken token)
        {
            if (_qMarksViews.IsNullOrEmpty())
            {
                return;
            }

            if (!_qMarksViews.ContainsKey(position))
            {
                await AddQMarkOnScene(position, token);
            }

            // The key exists here, because AddQMarkOnScene either adds it or throws on
            // cancellation.
            _qMarksViews[position].ShowLevelUpAnimationImmediately(level);

        }

        /// <summary>
        /// Sets the static level state without animation, with the same empty-map early return and
        /// add-on-demand as ShowLevelUpImmediately.
        /// </summary>
        public async Task ResetLevel(int position, int level, CancellationToken token)
        {
            if (_qMarksViews.IsNullOrEmpty())
            {
                return;
            }

            if (!_qMarksViews.ContainsKey(position))
            {
                await AddQMarkOnScene(position, token);
            }

            _qMarksViews[position].UpdateByLevel(level);
        }
        
        
        /// <summary>
        /// The only level method that awaits the view's animation; it indexes _qMarksViews without
        /// a null check, so RenderQMarks must have run first.
        /// </summary>
        public async Task ShowLevelUp(int position,int level,CancellationToken token)
        {
            if (!_qMarksViews.ContainsKey(position))
            {
                await AddQMarkOnScene(position, token);
            }

            await _qMarksViews[position].ShowLevelUpAnimation(level, token);
        }

        /// <summary>
        /// Replaces the pool: old pooled views are disposed, then qMarksAmount new views are built
        /// one at a time. A null result is logged and skipped, so asking for 3 with one failure
        /// leaves 2 in the pool.
        /// </summary>
        public async Task CreateQMarkViews(int qMarksAmount, CancellationToken token)
        {
            if (!_cachedQMarksViews.IsNullOrEmpty())
            {
                _cachedQMarksViews.DisposeAll();
                _cachedQMarksViews.Clear();
            }
            
            var qMarkViews = new List<SlotSnakeQMarkView>();

            for (var i = 0; i < qMarksAmount; i++)
            {
                var qMarkView = await CreateQMarkView(token);

                // On cancellation the views built so far are disposed and the pool stays empty.
                if (token.IsCancellationRequested)
                {
                    if (qMarkView != null)
                    {
                        qMarkViews.Add(qMarkView);
                    }
                    qMarkViews.DisposeAll();
                    return;
                }
                
                if (qMarkView == null)
                {
                    Logger.Error("qMarkView has not created");
                    continue;
                }

                qMarkViews.Add(qMarkView);
            }

            // Assigned only after every view is built; views shown in _qMarksViews are not
            // touched.
            _cachedQMarksViews = qMarkViews;
        }

        /// <summary>
        /// Adds views to the background passed in here, while AddQMarkOnScene uses the background
        /// given to the constructor.
        /// </summary>
        public async Task RenderQMarks(Monosyne.Scene.V3.ContainerNode background, SlotSnakesBoardModel boardModel,
            CancellationToken token)
        {
            // Shown views go back to the pool before the map is rebuilt, so they are reused ahead
            // of creating new ones.
            CleanViews();

            _qMarksViews = new Dictionary<int, SlotSnakeQMarkView>();

            foreach (var questionMark in boardModel.QuestionMarks)
            {
                // Level 0 gets no tile and no map entry, so a later level change at that position
                // goes through AddQMarkOnScene.
                if(questionMark.level == 0)
                    continue;
                
                var qMarkView = _cachedQMarksViews.FirstOrDefault();

                if (qMarkView == null)
                {
                    // A view created here is outside the pool and joins it only through
                    // CleanViews.
                    qMarkView = await CreateQMarkView(token);
                }
                else
                {
                    _cachedQMarksViews.Remove(qMarkView);
                }

                _qMarksViews.Add(questionMark.position, qMarkView);

                qMarkView.UpdateByLevel(questionMark.level);
                    
                var boardPosition = questionMark.position;
                var qMarkPosition = _positionCalculator.GetPosition(boardPosition);

                qMarkView.TransformModel.Position = qMarkPosition;
                // Same draw order that AddQMarkOnScene uses.
                qMarkView.DrawOrder = 1500;

                background.AddChild(qMarkView);
            }
        }

        /// <summary>
        /// Detaches each shown view, resets it to level 0 and moves it into the pool; the views are
        /// kept, not disposed.
        /// </summary>
        public void CleanViews()
        {
            if (!_qMarksViews.IsNullOrEmpty())
            {
                foreach (var qMarkModel in _qMarksViews)
                {
                    var qMarkView = qMarkModel.Value;
                    
                    if (qMarkView.Parent != null)
                    {
                        // Only a ContainerNode parent removes the view; the view is added back to
                        // the pool either way.
                        var container = qMarkView.Parent as Monosyne.Scene.V3.ContainerNode;
                        container?.RemoveChild(qMarkView);
                    }
                    
                    qMarkView.UpdateByLevel(0);
                    _cachedQMarksViews.Add(qMarkView);
                }

                _qMarksViews.Clear();
            }
        }

        /// <summary>
        /// Disposes the shown tiles and the pooled views.
        /// </summary>
        public void Dispose()
        {
            if (!_cachedQMarksViews.IsNullOrEmpty())
            {
                _cachedQMarksViews.DisposeAll();
                _cachedQMarksViews.Clear();
            }

            // Shown views are disposed here too, rather than returned to the pool.
            if (!_qMarksViews.IsNullOrEmpty())
            {
                _qMarksViews.Values.DisposeAll();
                _qMarksViews.Clear();
                _qMarksViews = null;
            }
        }

        /// <summary>
        /// Pool-first lookup as in RenderQMarks, but the view keeps whatever level state it had;
        /// the calling level method sets the new level right after.
        /// </summary>
        private async Task AddQMarkOnScene(int boardPosition, CancellationToken token)
        {
            var qMarkView = _cachedQMarksViews.FirstOrDefault();

            if (qMarkView == null)
            {
                qMarkView = await CreateQMarkView(token);
            }
            else
            {
                _cachedQMarksViews.Remove(qMarkView);
            }

            // Checked after the view is taken, so on cancellation that view goes back to the pool.
            if (token.IsCancellationRequested)
            {
                if (qMarkView != null)
                {
                    _cachedQMarksViews.Add(qMarkView);
                }
                // Throws OperationCanceledException, so the calling level method stops before it
                // indexes the map.
                token.ThrowIfCancellationRequested();
            }

            _qMarksViews.Add(boardPosition, qMarkView);

            var qMarkPosition = _positionCalculator.GetPosition(boardPosition);

            qMarkView.TransformModel.Position = qMarkPosition;
            qMarkView.DrawOrder = 1500;

            _background.AddChild(qMarkView);
        }

        /// <summary>
        /// Each call builds a fresh view through the UI factory; CreateQMarkViews logs and skips a
        /// null result.
        /// </summary>
        private async Task<SlotSnakeQMarkView> CreateQMarkView(CancellationToken token)
        {
            return await  _uiFactory.CreateAndInitializeAsync<SlotSnakeQMarkView>(token);
        }
    }
}
