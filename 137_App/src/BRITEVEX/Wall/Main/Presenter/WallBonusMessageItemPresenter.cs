// Shows a bonus post: its text and description by the bonus's state (active, expired, collected, failed), the coins
// prize, the background, and the collect button while the bonus is active; a tap asks to collect it.
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Components;
using Monosyne.MVC;
using SF.Common.Model;
using SF.Common.UI.ModelView;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Model;

namespace BRITEVEX.Wall.Main.Presenter
{
    public class WallBonusMessageItemPresenter : PresenterBase<IWallBonusMessageItem>, IDataView<WallBonusMessageModel>, IScrollItem
    {
        private WallBonusMessageModel _model = WallBonusMessageModel.Empty;

        public event Action<WallBonusMessageModel> CollectBonusClicked = delegate { };

        public WallBonusMessageItemPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.CollectButtonClicked += OnCollectButtonClicked;
        }

        public void SetData(WallBonusMessageModel model, int tag)
        {
            _model = model;
            View.ResetItem();
            View.SetBonusMessage(WallMessagesTextExtensions.FormatSenderName(model.MessageAssets.GetText(WallAssetsConst.Title),
                model.UserModel.Name));
            View.SetBackgroundUrl(model.MessageAssets.GetText(WallAssetsConst.BonusBackground));
            if (model.HasCoinsReward)
            {
                View.ShowCoinsIcon();
                View.SetPrizeAmount(model.BonusData.SkuUnits.Where(unit => unit.SkuId == SkuId.SC).Sum(unit => unit.Amount));
            }
            else
            {
                View.ShowDefaultIcon();
            }

            ShowState();
        }

        private void ShowState()
        {
            var assets = _model.MessageAssets;
            switch (_model.BonusData.State)
            {
                case WallInteractiveItemState.Active:
                    View.EnableCollectButton = true;
                    View.SetDescription(assets.GetText(WallAssetsConst.BonusActiveDescription));
                    break;
                case WallInteractiveItemState.ProcessedSuccessfully:
                    View.EnableCollectButton = false;
                    View.SetCollectedState();
                    View.SetDescription(assets.GetText(WallAssetsConst.BonusCollectedDescription));
                    break;
                case WallInteractiveItemState.ProcessedWithError:
                    View.EnableCollectButton = false;
                    View.SetFailedDescription(assets.GetText(WallAssetsConst.BonusCollectFailedDescription));
                    break;
                default:
                    View.EnableCollectButton = false;
                    View.ExpireTimer();
                    View.SetDescription(assets.GetText(WallAssetsConst.BonusExpiredDescription));
                    break;
            }
        }

        private void OnCollectButtonClicked()
        {
            if (_model.BonusData.State != WallInteractiveItemState.Active)
                return;
            View.EnableCollectButton = false;
            CollectBonusClicked(_model);
        }

        public void Dispose()
        {
            View.CollectButtonClicked -= OnCollectButtonClicked;
        }

        public IReadOnlyList<GameComponent> Views => View.Views;
        public Monosyne.Size ItemSize => View.ViewItemSize;
    }
}
