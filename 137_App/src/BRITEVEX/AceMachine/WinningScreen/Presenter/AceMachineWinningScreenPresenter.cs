// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using Monosyne.Ext;
using BRITEVEX.AceMachine.Common.Interactor;
using BRITEVEX.AceMachine.WinningScreen.Interactor;
using BRITEVEX.AceMachine.WinningScreen.View;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.Viper;

namespace BRITEVEX.AceMachine.WinningScreen.Presenter
{
    /// <summary>
    /// Shows what the player won since the machine opened (the coins in one item), the config's big items in the big
    /// row and the rest in the small one, their open animations one after another; completes on OK, when the popup
    /// closes, or at once when nothing was won.
    /// </summary>
    internal class AceMachineWinningScreenPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IAceMachineWinningScreenView _view;
        private readonly IAceMachineWinningScreenInteractor _interactor;
        private readonly IAceMachineConfig _config;
        private readonly IUIFactory _uiFactory;
        private readonly List<IWinningScreenItem> _items = new List<IWinningScreenItem>();

        public AceMachineWinningScreenPresenter(IViewContext viewContext, IAceMachineWinningScreenView view,
            IAceMachineWinningScreenInteractor interactor, IAceMachineConfig config, IUIFactory uiFactory)
        {
            _viewContext = viewContext.CreateChild();
            _view = view;
            _interactor = interactor;
            _config = config;
            _uiFactory = uiFactory;
        }

        protected override Task OnInitialize()
        {
            var wonItems = AggregateCoinPrizes(_interactor.GetWonItems().ToList());
            if (!wonItems.Any())
            {
                Complete();
                return Task.CompletedTask;
            }

            foreach (var prize in wonItems.OrderBy(p => p.SkuId))
                AddItem(prize);
            _view.OkButtonClicked += OnOkButtonClicked;
            _viewContext.ShowModal(_view, DisposeToken).Then(Complete, DisposeToken);
            PlayNextOpenAnimation(null);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _view.OkButtonClicked -= OnOkButtonClicked;
            foreach (var item in _items)
                item.OnOpenAnimationPlayed -= PlayNextOpenAnimation;
            _viewContext.DisposeIfNotNull();
        }

        private void AddItem(PrizeModel prize)
        {
            IWinningScreenItem item;
            if (_config.WinningScreenBigItems.Contains(prize.SkuId))
            {
                var bigItem = _uiFactory.CreateAndInitialize<AceMachineWinningScreenBigItemView>();
                _view.AddBigItem(bigItem);
                item = bigItem;
            }
            else
            {
                var smallItem = _uiFactory.CreateAndInitialize<AceMachineWinningScreenSmallItemView>();
                _view.AddSmallItem(smallItem);
                item = smallItem;
            }

            item.SetText(prize.Amount.ToShorthandStringWithFractional(4, 1));
            item.SetImage(_interactor.GetSprite(prize.ImageName));
            item.OnOpenAnimationPlayed += PlayNextOpenAnimation;
            _items.Add(item);
        }

        /// <summary>The first item's animation first; each next one when the one before it has played.</summary>
        private void PlayNextOpenAnimation(IWinningScreenItem played)
        {
            var next = played == null ? 0 : _items.IndexOf(played) + 1;
            if (next > 0 && next < _items.Count || next == 0 && _items.Count > 0)
                _items[next].PlayOpenAnimation();
        }

        private void OnOkButtonClicked()
        {
            _view.SetOkButtonActive(false);
            Complete();
        }

        /// <summary>The coin prizes (SKU 0) in one prize of their sum, with the generic coin prize's icon.</summary>
        private List<PrizeModel> AggregateCoinPrizes(List<PrizeModel> prizes)
        {
            var coins = prizes.Where(p => p.SkuId == SkuId.Coins).Sum(p => p.Amount);
            var result = prizes.Where(p => p.SkuId != SkuId.Coins).ToList();
            if (!coins.IsInsignificant(0.01))
                result.Add(new PrizeModel(string.Format(_config.WinIconAssetNameFormat, _config.GenericCoinPrizeIconName), 0, coins, SkuId.Coins, 0, 0));
            return result;
        }
    }
}
