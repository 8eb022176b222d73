using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ContributiveBonus.Api;
using BRITEVEX.ContributiveBonus.Model;
using BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View;
using BRITEVEX.Machines.EventBus;
using EventBus;
using EventBus.Extensions;
using SF.Common.View.Communication;

namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory
{
    /// <summary>
    /// The program's own class, written from its caller (TrillionaireFactoryConfiguration.CreateBonusContainer): holds
    /// the bonus's views on the view context on top while it is subscribed. It keeps the jackpot stage the slot's stage
    /// component publishes ("UpdateJackpotStagesUI", asked for on subscribing); when the component holds a spin for the
    /// stage's progress ("UpdateStagePointsFromSlot"), a stage reached is shown in the stage popup, its reward credited
    /// ("JackpotStagesRewarded") and the spin let go ("ShowingJackpotStagesUpdated"). "ShowMiniGame" (a wheel's name and
    /// state; the topic is guessed, no file names the one that opens the wheel) shows the wheel with the stage. The
    /// wheel's spin is played at the feature ("Play", answered with the server's win on "Played"); the wheel stops on
    /// the won sector, the win popup shows the win, and when it closes the win is credited ("Rewarded") and the wheel
    /// closes.
    /// </summary>
    public class TrillionaireFactoryContainer : IContributeBonusContainer
    {
        private const string Topic = "BRITEVEX.ContributiveBonus";
        private readonly IEventBusService _eventBusService;
        private readonly TrillionaireFactoryShowingBehaviour _showingBehaviour;
        private readonly CancellationToken _token;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        private IObservableViewContext _viewContext;
        private JackpotStageDataModel _jackpotStageData;

        public TrillionaireFactoryContainer(IEventBusService eventBusService, TrillionaireFactoryShowingBehaviour showingBehaviour, CancellationToken token)
        {
            _eventBusService = eventBusService;
            _showingBehaviour = showingBehaviour;
            _token = token;
        }

        public void SetViewContext(IObservableViewContext viewContext)
        {
            _viewContext = viewContext;
        }

        public void SubscribeForUpdates()
        {
            _subscriptions.Add(_eventBusService.Subscribe<JackpotStageDataModel>(Topic, "UpdateJackpotStagesUI", data => _jackpotStageData = data));
            _subscriptions.Add(_eventBusService.SubscribeSimple(Topic, "UpdateStagePointsFromSlot", ShowStageProgress));
            _subscriptions.Add(_eventBusService.Subscribe<KeyValuePair<string, ContributiveBonusState>>(Topic, "ShowMiniGame",
                wheel => _showingBehaviour.ShowMiniGame(_viewContext.ViewContext, wheel, _jackpotStageData, Play)));
            _eventBusService.PublishSimple(Topic, "RequestJackpotStages");
        }

        private async void Play(TrillionaireFactoryMiniGame miniGame, string bonusName)
        {
            var win = await _eventBusService.RequestWithResult<string, ContributiveBonusWinDto>(Topic, "Play", "Played", bonusName, null, _token);
            if (win == null || _token.IsCancellationRequested)
                return;
            var stopped = new TaskCompletionSource<bool>();
            miniGame.DoSpin(win);
            miniGame.AnimationPlayer.RegisterOnChannelFinished(TrillionaireFactoryMiniGame.MiniGameChannel, _ => stopped.TrySetResult(true));
            await stopped.Task;
            await _showingBehaviour.ShowWinPopup(_viewContext.ViewContext, bonusName.ToLower(), win);
            if (_token.IsCancellationRequested)
                return;
            _eventBusService.Publish(Topic, "Rewarded", (double)win.Value);
            miniGame.DoClose();
        }

        private async void ShowStageProgress()
        {
            var stage = _jackpotStageData;
            if (stage?.CurrentData != null && stage.UpdatedData.Level > stage.CurrentData.Level)
            {
                await _showingBehaviour.ShowStagePopup(_viewContext.ViewContext, stage);
                if (_token.IsCancellationRequested)
                    return;
                _eventBusService.Publish(Topic, "JackpotStagesRewarded", stage.StageReward);
            }
            stage?.SetJackpotStageData(stage.UpdatedData);
            _eventBusService.PublishSimple(Topic, "ShowingJackpotStagesUpdated");
        }

        public void Dispose()
        {
            _subscriptions.ForEach(s => s.Dispose());
            _subscriptions.Clear();
        }
    }
}
