/*
 * Sets the info bubble's image once, at initialization, from the URL the extra-assets interactor
 * returns; it holds no subscriptions, so disposal has nothing to release.
 */
using System.Threading.Tasks;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Interactor;
using BRITEVEX.PuzzleCardGame.Game.OutOfPicks.View;
using BRITEVEX.Viper;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Presenter;

internal class ExtraInfoBubblePresenter : PresenterBase
{
    private readonly IPuzzleGameExtraAssetsInteractor _interactor;
    private readonly IExtraInfoBubbleView _view;

    public ExtraInfoBubblePresenter(IPuzzleGameExtraAssetsInteractor interactor, IExtraInfoBubbleView view)
    {
        _interactor = interactor;
        _view = view;
    }

    protected override Task OnInitialize()
    {
        _view.SetBubbleImageUrl(_interactor.GetAssetUrl());
        return Task.CompletedTask;
    }

    protected override void OnDispose()
    {
    }
}
