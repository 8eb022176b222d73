/*
 * Presents one feature tile in the trade container list. SetData resets the tile, stores the model
 * and sets the image and title. It then waits asynchronously for the model's assets and, if the
 * tile still shows that model, either starts a countdown to the next ask time or enables the icon
 * at once. The countdown timer is driven by the view's frame pulse and enables the icon when it
 * finishes. Clicks on the view are re-raised with the presenter itself, so the owner can read
 * FeatureModel.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Main.UI.TradeContainer;
using BRITEVEX.Wall.Model.Trade;
using XLog;
using Monosyne.MVC;

namespace BRITEVEX.Wall.Main.Presenter.TradeContainer
{
    public class WallTradeContainerFeaturePresenter : PresenterBase<IWallTradeContainerFeatureView>, 
        IDataView<WallTradeContainerFeatureModel>, IScrollItem, IDisposable
    {
        private readonly IDateTimeService _timeService;
        
        public event Action<WallTradeContainerFeaturePresenter> FeatureClicked = _ => { };
        /// <summary>
        /// Starts as Empty rather than null. UpdateState compares against it to tell whether the
        /// tile has since been given another model.
        /// </summary>
        public WallTradeContainerFeatureModel FeatureModel { get; private set; } = WallTradeContainerFeatureModel.Empty;

        private readonly WallTradeNextAskTimer _wallTradeNextAskTimer;

        public WallTradeContainerFeaturePresenter(PresenterParameters parameters, IDateTimeService timeService): base(parameters)
        {
            _timeService = timeService;
            _wallTradeNextAskTimer = new WallTradeNextAskTimer().WithFramePulse(View.GetFramePulse);

            View.FeatureClicked += () => { FeatureClicked(this); };
        }
        
        public void SetData(WallTradeContainerFeatureModel model, int tag)
        {
            // Tiles are reused by the table, so the previous model's icon, timer and timer
            // subscriptions are cleared before the new data is applied.
            ResetState();
            
            FeatureModel = model;
            View.UpdateImageUrl(model.ImageUrl);
            View.UpdateTitle(model.TittleText);
            UpdateState(model);
        }
        
        private void ResetState()
        {
            View.DisableIcon();
            View.HideTimer();
            UnsubscribeNextAskTimer();
        }

        private async void UpdateState(WallTradeContainerFeatureModel model)
        {
            var isSuccess = await model.LoadAssetsTask;
            // By the time the assets finish loading, the tile may be disposed or may show another
            // model. For example, if a tile gets A and then B before A loads, A's result finds
            // FeatureModel equal to B and is dropped. A failed load leaves the icon disabled.
            if (View.IsDisposed || !Equals(FeatureModel, model) || !isSuccess) return;

            // A future ask time starts a countdown. For example, a next ask at 12:05 with the
            // current time at 12:00 gives a five-minute timer. Otherwise the tile becomes active
            // right away.
            if (model.NextAskTimestamp > _timeService.UtcNow())
            {
                StartAskTimer(model.NextAskTimestamp);
                return;
            }
            
            EnableActiveState();
        }

        private void EnableActiveState()
        {
            View.EnableIcon();
            View.HideTimer();
        }

        private void StartAskTimer(DateTime timeToNextAsk)
        {
            View.ShowTimer();
            
            _wallTradeNextAskTimer.SetNextAskTime(timeToNextAsk);
            // Shows the first timer text at once instead of waiting for the first Updated event.
            UpdateAskTimer();

            // Removes any earlier subscription so each handler is attached only once.
            UnsubscribeNextAskTimer();
            _wallTradeNextAskTimer.Updated += UpdateAskTimer;
            _wallTradeNextAskTimer.Finished += EnableActiveState;
        }

        private void UpdateAskTimer()
        {
            View.UpdateTimerText(_wallTradeNextAskTimer.TimerText);
        }
        
        private void UnsubscribeNextAskTimer()
        {
            _wallTradeNextAskTimer.Updated -= UpdateAskTimer;
            _wallTradeNextAskTimer.Finished -= EnableActiveState;
        }

        /// <summary>
        /// Detaches from the timer before disposing it, then disposes the view.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeNextAskTimer();
            _wallTradeNextAskTimer.Dispose();
            View.Dispose();
        }
        
        public IReadOnlyList<Monosyne.Components.GameComponent> Views => View.Views;
        public Size ItemSize => View.ViewItemSize;
    }
}
