/*
 * Shows a modal with the prizes the interactor reports as won, or completes at once if there are
 * none. Before the modal opens, prizes with SkuId zero are merged into one entry and the list is
 * sorted, then reordered by the big-item list from the config. One item view is built per prize,
 * added to the view and kept in _prizesViews, and that list is handed to a child presenter that
 * plays the open animations. The presenter completes when the modal task finishes or when OK is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Linq.Extras;
using BRITEVEX.Boosters.API.Service;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.FeatureMachineCommon.WinningScreen.Interactor;
using SF.Common;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using BRITEVEX.Viper;
using BRITEVEX.TrophyMachine.WinningScreen.View;

namespace BRITEVEX.TrophyMachine.WinningScreen.Presenter
{
    internal class TrophyMachineWinningScreenPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ITrophyMachineWinningScreenView _view;
        private readonly IMachineWinningScreenInteractor _interactor;
        private readonly IMachineConfig _config;
        private readonly IUIFactory _uiFactory;

        private List<PrizeModel> _wonItems;
        private readonly List<IWinningScreenItem> _prizesViews = new List<IWinningScreenItem>();
        private ContainerNode _coinsNode;

        public TrophyMachineWinningScreenPresenter (IViewContext viewContext,
                                                    ITrophyMachineWinningScreenView view,
                                                    IMachineWinningScreenInteractor interactor,
                                                    IMachineConfig config,
                                                    IUIFactory uiFactory,
                                                    IBoostersService boostersService)
        {
            // A child of the given context is created, so OnDispose disposes the context this
            // presenter owns rather than the one it was given.
            _viewContext = viewContext.CreateChild();
            _view = view;
            _interactor = interactor;
            _config = config;
            _uiFactory = uiFactory;
        }

        protected override Task OnInitialize ()
        {
            _wonItems = _interactor.GetWonItems().ToList();

            if (!_wonItems.Any()) 
            {
                Complete();
                return Task.CompletedTask;
            }

            // Boosters are refreshed only when something was won.
            _interactor.RefreshBoosters();
            ShowPopup ();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose ()
        {
            _viewContext.DisposeIfNotNull ();
            _view.OkButtonClicked -= OnOkButtonClicked;
        }

        private void ShowPopup ()
        {
            SetupView (_view);
            _view.OkButtonClicked += OnOkButtonClicked;
            _viewContext
                .ShowModal (_view, DisposeToken)
                .Then (Complete, DisposeToken);

            // The animation child is added after SetupView, so the list it receives already holds
            // every item view.
            AddItemAppearancePresenter ();
        }

        private void AddItemAppearancePresenter ()
        {
            AddChild<TrophyMachineWinningScreenItemsAppearanceAnimationPresenter,
                TrophyMachineWinningScreenItemsAppearanceAnimationPresenter.ItemsAppearanceParams > (
                new TrophyMachineWinningScreenItemsAppearanceAnimationPresenter.ItemsAppearanceParams (_prizesViews), null);
        }

        private void OnOkButtonClicked ()
        {
            // The button is deactivated before completing so a second click is not accepted.
            _view.SetOkButtonActive (false);
            Complete ();
        }

        private void SetupView (ITrophyMachineWinningScreenView view)
        {
            AggregateCoinPrizes (_wonItems);
            // OrderBy is stable, so within each big-item rank the prizes keep the SkuId order left
            // by AggregateCoinPrizes.
            _wonItems = OrderPrizes (_wonItems);

            foreach (var prizeModel in _wonItems) 
            {
                var itemView = BuildItemView (prizeModel, true);

                view.AddItem (itemView);
                _prizesViews.Add (itemView);
            }
        }

        private List<PrizeModel> OrderPrizes (List<PrizeModel> prizes)
        {
            // Prizes are ranked by their position in WinningScreenBigItems, and a SkuId missing
            // from that list gets -1 and comes first. With big items [B, A], prizes A, B, C are
            // ordered C, B, A.
            return prizes.OrderBy (p => _config.WinningScreenBigItems.IndexOf (p.SkuId)).ToList ();
        }

        private void AggregateCoinPrizes (List<PrizeModel> prizes)
        {
            var coinsAmount = 0.0;

            // Walking backwards lets RemoveAt drop entries without shifting the indexes still to
            // be visited.
            for (var i = prizes.Count - 1; i >= 0; i--)
            {
                if (prizes[i].SkuId == (SkuId)0)
                {
                    coinsAmount += prizes[i].Amount;
                    prizes.RemoveAt(i);
                }
            }
            
            // For example, zero-SkuId prizes of 100 and 50 become one prize of 150 whose icon name
            // is GenericCoinPrizeIconName formatted through WinIconAssetNameFormat. A total that
            // IsInsignificant(0.01) treats as negligible adds no entry.
            if (!coinsAmount.IsInsignificant(0.01))
            {
                var assetName = string.Format(_config.WinIconAssetNameFormat,_config.GenericCoinPrizeIconName); ;
                prizes.Add(new PrizeModel(assetName, 0, coinsAmount, (SkuId)0, 0, 0));
            }
            
            prizes.Sort((model1, model2) => model1.SkuId.CompareTo(model2.SkuId));
        }

        private TrophyMachineWinningScreenItemView BuildItemView (PrizeModel prizeModel, bool shortenString)
        {
            var visualizerView = _uiFactory.CreateAndInitialize<TrophyMachineWinningScreenItemView>();
            // The only call passes true, so amounts use the shorthand form with the arguments 4
            // and 1.
            var prizeString = shortenString
                                  ? prizeModel.Amount.ToShorthandStringWithFractional (4, 1)
                                  : prizeModel.Amount.ToCommaSeparatedString ();
            visualizerView.SetText (prizeString);
            visualizerView.SetImage (_interactor.GetSprite (prizeModel.ImageName));

            return visualizerView;
        }
    }
}
