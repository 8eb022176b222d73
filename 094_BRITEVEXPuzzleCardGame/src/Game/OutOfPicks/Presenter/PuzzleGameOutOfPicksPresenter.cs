/*
 * Runs the out-of-picks screen: it schedules a loading overlay, fetches the extra-picks offer from
 * the interactor, fills the view with count, price and old price, then shows it as a modal and
 * completes when the modal closes. Buy and collect clicks arrive through view events that are
 * subscribed at initialization and removed at disposal. A buy starts an asynchronous purchase
 * whose task is kept, so a second click is ignored while it runs. Failures of either the fetch or
 * the purchase open the error presenter. The root controller is handed a child view context for
 * pay pages.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.Game.Common.Model;
using BRITEVEX.PuzzleCardGame.Game.Common.View;
using BRITEVEX.PuzzleCardGame.Game.ErrorHandling.Presenter;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View;
using BRITEVEX.PuzzleCardGame.Game.Root.Controller;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.GemsBalance.Presenter;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Presenter;

internal class PuzzleGameOutOfPicksPresenter : PresenterBase
{
    /// <summary>
    /// Filled with the offered picks count, e.g. a count of 5 gives "PICK 5 MORE".
    /// </summary>
    private const string PickMoreDescriptionPattern = "PICK {0} MORE";

    private const int OverlayDelay = 1000;
    
    private readonly IPuzzleGameOutOfPicksView _view;

    private readonly IPuzzleGameOutOfPicksInteractor _interactor;

    private readonly IScheduledOverlay _scheduledOverlay;
    
    private readonly IViewContext _viewContext;

    private readonly PuzzleCardGameRootController _controller;
    
    private readonly IPuzzleGameSkin _gameSkin;
    
    private readonly IValueFormatter _prizeValueFormatter;
    
    private readonly IViewContext _paypageViewContext;
    
    /// <summary>
    /// Task of the purchase in progress; null before the first buy and after disposal, and checked
    /// by OnBuyClicked to reject overlapping purchases.
    /// </summary>
    private Task<Unit> _buyPicksTask;

    public PuzzleGameOutOfPicksPresenter(IPuzzleGameOutOfPicksInteractor interactor, IPuzzleGameOutOfPicksView view, IScheduledOverlay scheduledOverlay,
        IViewContext viewContext, PuzzleCardGameRootController controller, IPuzzleGameSkin gameSkin)
    {
        _view = view;
        _interactor = interactor;
        _scheduledOverlay = scheduledOverlay;
        _viewContext = viewContext.CreateChild();
        _controller = controller;
        _gameSkin = gameSkin;
        _prizeValueFormatter = new CommaSeparatedRangeFormatter("");
        // The pay-page context is a child of this presenter's own child context, so the
        // controller's pay pages live beneath the screen's modal context.
        _paypageViewContext = _viewContext.CreateChild();
        _controller.SetViewContext(_paypageViewContext);
    }

    protected override Task OnInitialize()
    {
        Subscribe();
        InitializeView();
        // The overlay is scheduled before the fetch starts and is hidden again by OnGetExtraPicks
        // or OnException, whichever runs.
        _scheduledOverlay.ShowWithDelay(OverlayDelay);
        
        return Observable.FromAsync(() => _interactor.GetExtraPicksInfo(_gameSkin.SkinType)).Then(OnGetExtraPicks, DisposeToken).Catch(OnException, DisposeToken);
    }

    protected override void OnDispose()
    {
        // The pay-page context is disposed before its parent context.
        _paypageViewContext.Dispose();
        _viewContext.Dispose();
        _scheduledOverlay.Hide();
        _buyPicksTask = null;
        Unsubscribe();
    }

    private async Task<Unit> OnGetExtraPicks(ExtraPicksInfo picks)
    {
        _scheduledOverlay.Hide();
        string picksDescription = string.Format(PickMoreDescriptionPattern, picks.PicksCount);
        _view.SetPicksCount(picksDescription);
        string picksPrice = "+" + _prizeValueFormatter.Format(picks.PicksPrice);
        _view.SetPicksPrice(picksPrice);
        _view.UpdateHeader(_interactor.HasPaidPicks);
        
        AddChild<PuzzleGameOutOfPicksRoundsLeftPresenter>();
        UpdateOldPrice(picks.PicksOldPrice);
        // The screen also completes when the modal finishes, besides the collect click and a
        // successful purchase.
        _viewContext.ShowModal<Unit, AbstractNode>(_view, DisposeToken).Then(_ =>
        {
            Complete();
        }, DisposeToken);

        if (_interactor.IsGemsAvailable())
        {
            AddChild<GemsBalancePresenter, ControllerBase>(_controller);
        }

        // The method's task finishes only after the info bubble child reports through Observe.
        var infobubble = AddChild<ExtraInfoBubblePresenter>();
        await infobubble.Observe();
        return Unit.Nothing;
    }

    private void UpdateOldPrice(double oldPrice)
    {
        string oldPriceText = _prizeValueFormatter.Format(oldPrice);
        _view.SetPicksOldPrice(oldPriceText);
        // A zero or negative old price hides the old-price label; the text is set either way.
        bool isActive = oldPrice > 0d;
        _view.SetPicksOldPriceActive(isActive);
    }

    private Task<Unit> OnBoughtExtraPicks(int picks)
    {
        _scheduledOverlay.Hide();
        
        // A result of 0 or less keeps the screen open, so the player can buy again or collect.
        if (picks > 0)
        {
            Complete();
        }
        
        return Task.FromResult(Unit.Nothing);
    }

    private void OnCollectClicked()
    {
        Complete();
    }
    
    private void OnBuyClicked()
    {
        // Ignores clicks while a purchase task is still running; a finished or absent task lets a
        // new purchase start.
        if(_buyPicksTask != null && !_buyPicksTask.IsCompleted)
        {
            return;
        }
        
        _scheduledOverlay.Hide();
        _buyPicksTask = Observable.FromAsync(() => _interactor.BuyExtraPicks(_gameSkin.SkinType)).Then(OnBoughtExtraPicks, DisposeToken).Catch(OnException, DisposeToken);
    }

    private Task<Unit> OnException(Exception e)
    {
        _scheduledOverlay.Hide();
        return AddChild<PuzzleGameErrorPresenter>().Observe().Select(() => Unit.Nothing, DisposeToken);
    }

    private void InitializeView()
    {
        // The collect button shows the skin's collect text when any reward exists, otherwise the
        // exit text.
        string buttonText = _interactor.HasAnyReward ? _gameSkin.OutOfPicksCollect : AppResources.Puzzlegame_Exit;
        _view.SetCollectButtonText(buttonText);
        _view.SetPicksActive(_interactor.HasPurchases);
    }
    
    private void Subscribe()
    {
        _view.BuyClicked += OnBuyClicked;
        _view.CollectClicked += OnCollectClicked;
    }

    private void Unsubscribe()
    {
        _view.BuyClicked -= OnBuyClicked;
        _view.CollectClicked -= OnCollectClicked;
    }
}
