// Shows a trade request post: title, description, the item (name and icon), the time left, the send button while the
// player can send the item, the clan points prize once sent; a tap on send asks to send the item.
using System;
using System.Collections.Generic;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.MVC;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.API.WallTrade;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.WallTrade.Model;
using BRITEVEX.Wall.WallTrade.UI;

namespace BRITEVEX.Wall.WallTrade.Presenter
{
    /// <summary>
    /// Fills one wall post view from a trade request model and turns the view's send tap into
    /// SendItemClicked. SetData stores the model, and OnSendButtonClicked checks that model again
    /// with the texts builder's CanSend. The texts come from WallTradeRequestMessageTextsBuilder
    /// and the icon from the feature icon component. Dispose removes the view subscription that the
    /// constructor adds.
    /// </summary>
    public class WallTradeRequestMessagePresenterBase<TModel> : PresenterBase<IWallTradeRequestMessageItem>, IDataView<TModel>, IScrollItem
        where TModel : WallTradeRequestModel
    {
        private readonly WallTradeRequestMessageTextsBuilder _textsBuilder;
        private readonly IWallTradeFeatureIconComponent _iconComponent;
        private TModel _model;

        /// <summary>
        /// Raised with the stored model after an accepted tap; the empty delegate lets it fire with
        /// no subscriber.
        /// </summary>
        public event Action<WallTradeRequestModel> SendItemClicked = delegate { };

        public WallTradeRequestMessagePresenterBase(PresenterParameters parameters, WallTradeRequestMessageTextsBuilder textsBuilder,
            IWallTradeFeatureIconComponent iconComponent) : base(parameters)
        {
            _textsBuilder = textsBuilder;
            _iconComponent = iconComponent;
            View.SendButtonClicked += OnSendButtonClicked;
        }

        public void SetData(TModel model, int tag)
        {
            _model = model;
            // Clears the previous model's look first, because the steps below only show the prize,
            // hide the button or hide the timer and never undo that.
            View.ResetItem();
            View.SetTitle(_textsBuilder.BuildTitle(model));
            if (model.GetState() == WallInteractiveItemState.ProcessedWithError)
                View.SetFailedDescription(_textsBuilder.BuildErrorDescription(model));
            else
                View.SetDescription(_textsBuilder.BuildDescription(model));
            View.SetItemName(model.FeatureInfoModel?.Title ?? string.Empty);
            if (model.FeatureInfoModel?.IconModel != null)
                _iconComponent.SetData(model.FeatureInfoModel.IconModel);

            if (model.HasClanPointsReward)
                View.SetClanPointsPrize(model.ClanPointsRewardAmount);

            if (model.IsRequester)
                View.HideTradeButton();

            if (model.GetState() == WallInteractiveItemState.Active)
            {
                // Time left is the client expiry minus now, both in Unix milliseconds; for
                // example, 5,400,000 ms left shows 01:30:00.
                var left = TimeSpan.FromMilliseconds(model.Payload.ClientExpirationTimestampMs - DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
                View.SetTimerText(left.ToString(@"hh\:mm\:ss"));
            }
            else
            {
                // Every state but Active drops the timer and marks the button expired.
                View.HideTimer();
                View.SendButtonExpired();
            }

            // Set last; CanSend is false for the asker and for inactive posts, and under
            // OnlyDuplicates it needs more than one item.
            View.EnableSendButton = _textsBuilder.CanSend(model);
        }

        private void OnSendButtonClicked()
        {
            // A tap before SetData, or on a post that can no longer be sent, does nothing.
            if (_model == null || !_textsBuilder.CanSend(_model))
                return;
            // Disabled before raising the event, so repeat taps wait until the next SetData
            // recomputes it.
            View.EnableSendButton = false;
            SendItemClicked(_model);
        }

        public void Dispose()
        {
            View.SendButtonClicked -= OnSendButtonClicked;
        }

        /// <summary>
        /// The view's components and size, for the scroll list that hosts this item.
        /// </summary>
        public IReadOnlyList<GameComponent> Views => View.Views;
        public Monosyne.Size ItemSize => View.ViewItemSize;
    }
}
