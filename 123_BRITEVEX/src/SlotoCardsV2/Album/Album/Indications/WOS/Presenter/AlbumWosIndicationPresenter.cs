/*
 * Drives the album's WOS indication: it hides the view, asks the interactor to refresh its state,
 * then shows the indication as Active, or as Cooldown with a countdown. In cooldown a
 * TimerPresenter child receives the view as its ITimerView, and when the child completes the view
 * switches to Active. A click opens an AlbumWosRouter child only when none is open and a craft is
 * ready. When that child finishes, the whole refresh runs again. Continuations are tied to
 * DisposeToken, and OnDispose detaches the click handler.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.WOS.Presenter
{
  internal class AlbumWosIndicationPresenter : PresenterBase
  {
    private readonly IAlbumWosIndicationInteractor _interactor;
    private readonly IAlbumWosIndicationView _view;

    public AlbumWosIndicationPresenter(IAlbumWosIndicationInteractor interactor, IAlbumWosIndicationView view)
    {
      _interactor = interactor;
      _view = view;
    }

    protected override Task OnInitialize()
    {
      InitializeView();
      Subscribe();
      return Task.CompletedTask;
    }

    protected override void OnDispose()
    {
      Unsubscribe();
    }

    private void OnCooldownExpired()
    {
      _view.SetState(WosIndicationViewState.Active);
    }

    private void OnIndicationClicked()
    {
      // Stops a second click from stacking another router while one is already open.
      if (HasChild<AlbumWosRouter>())
      {
        return;
      }

      if (!_interactor.HasCraft())
      {
        return;
      }
      // When the router child completes, InitializeView re-reads the state so the indication
      // matches whatever changed.
      AddChild<AlbumWosRouter>()
      .Observe()
      .Then(InitializeView, DisposeToken);
    }

    private void OnException(Exception e)
    {
      _view.SetActive(false);
    }

    private void InitializeView()
    {
      // The view stays hidden until UpdateState finishes, and OnException keeps it hidden if the
      // refresh fails.
      _view.SetActive(false);
      Observable.FromAsync(() => _interactor.UpdateState())
        .Then(InitializeState, DisposeToken)
        .Catch(OnException, Unit.Nothing, DisposeToken);
    }

    private void InitializeState()
    {
      // A countdown left from an earlier pass is removed first, so a refresh doesn't leave an
      // older timer running next to a new one.
      var timePresenter = Children.FirstOrDefault(c => c is TimerPresenter);
      if (timePresenter != null)
      {
        TryRemoveChild(timePresenter);
      }

      if (!_interactor.IsCraftingAvailable())
      {
        _view.SetActive(false);
        return;
      }

      _view.SetActive(true);

      var state = _interactor.HasCraft() ? WosIndicationViewState.Active : WosIndicationViewState.Cooldown;
      _view.SetState(state);

      if (state == WosIndicationViewState.Cooldown)
      {
        AddChild<TimerPresenter>(b => TimerConfiguration(b, _interactor.GetTimeToCraft()))
          .Observe()
          .Then(OnCooldownExpired, DisposeToken);
      }
    }

    private void TimerConfiguration(ContainerBuilder b, float timeToCraft)
    {
      var timerData = new TimerData(timeToCraft);
      var timeFormatter = new WosReadyTimeFormatter();
      b.RegisterInstance(timerData);
      b.RegisterInstance(timeFormatter).As<ITimeFormatter>();
      // ExternallyOwned stops Autofac from disposing the view when the timer's scope is torn down,
      // because this presenter still uses the view.
      b.RegisterInstance(_view).As<ITimerView>().ExternallyOwned();
    }

    private class WosReadyTimeFormatter : ITimeFormatter
    {
      public string FormatTime(long timeValue)
      {
        return TimeFormatter.FormatTimeToEndFullHours(timeValue, @"hh\:mm\:ss");
      }
    }

    private void Subscribe()
    {
      _view.IndicationClicked += OnIndicationClicked;
    }

    private void Unsubscribe()
    {
      _view.IndicationClicked -= OnIndicationClicked;
    }
  }
}
