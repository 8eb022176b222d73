// Stand-in for the mini-game engine's one-round bonus scenario (NewMinigameEngine.Core.BonusOneRoundScenarioBase), written from
// its callers (Game381's RoundScenario, machines 398, 407, 457, 521): a round assembled from a start popup, a view, a data
// builder, an action source and a finish popup. The round starts (or is restored) from the processor's start response, then
// each pick on the view's items goes to the server through the processor until the data builder reports the finish; the
// finish popup shows the win. The view is built over its scene by the engine when the round is preloaded, each popup when it is shown. The finish popup's flag is stored only; its delay (seconds) is waited before the popup.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using NewMinigameEngine.Selections;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Common;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Infra;

namespace NewMinigameEngine.Core
{
    public class BonusOneRoundScenarioBase : MiniGameScenarioBase
    {
        private readonly Action<bool> _setSharing;

        protected BonusStartPopupBuilderBase StartPopupBuilder { get; private set; }
        protected BonusViewBase View { get; private set; }
        protected BonusDataBuilderBase DataBuilder { get; private set; }
        protected BonusActionBuilderBase ActionSource { get; private set; }
        protected BonusFinishPopupBuilderBase FinishPopupBuilder { get; private set; }

        private bool _finishPopupFlag;
        private float _finishPopupDelay;

        public BonusOneRoundScenarioBase(Func<IMonosyneEngine> getEngineFunc, Func<Processor> getProcessorFunc, Func<Task<bool>> isReplayAvailable,
            Action<bool> setSharing, AdditionalBonusGameParams additionalBonusGameParams, CancellationTokenSource cancellationTokenSource)
            : base(getEngineFunc, getProcessorFunc, isReplayAvailable, additionalBonusGameParams, cancellationTokenSource)
        {
            _setSharing = setSharing;
        }

        public void WithStartPopup(BonusStartPopupBuilderBase startPopupBuilder) => StartPopupBuilder = startPopupBuilder;

        public void WithView(BonusViewBase view) => View = view;

        public void WithDataBuilder(BonusDataBuilderBase dataBuilder) => DataBuilder = dataBuilder;

        public void WithActionSource(BonusActionBuilderBase actionSource) => ActionSource = actionSource;

        public void WithFinishPopup(BonusFinishPopupBuilderBase finishPopupBuilder, bool flag = false, float delay = 0f)
        {
            FinishPopupBuilder = finishPopupBuilder;
            _finishPopupFlag = flag;
            _finishPopupDelay = delay;
        }

        public override Task OnStartPreload() => Engine.BuildSceneAsync(() => View);

        public override Task OnRestorePreload() => Engine.BuildSceneAsync(() => View);

        public override async Task OnStart()
        {
            if (StartPopupBuilder != null)
            {
                StartPopupBuilder.CreatePopup(new BonusPopupContextBase("bonus/intro/scene.object"));
                await Engine.BuildSceneAsync(() => StartPopupBuilder.Popup);
                Engine.AddAsPopup(StartPopupBuilder.Popup.Scene);
                await StartPopupBuilder.Popup.WaitForResult();
                Engine.RemovePopup();
            }

            var dto = Processor.ProcessStart(DataBuilder);
            await Play(ActionSource.BuildStartAnimation(View, dto));
            await PlayPicks(dto);
        }

        public override async Task OnRestore()
        {
            var dto = Processor.ProcessRestore(DataBuilder);
            await Play(ActionSource.BuildRestoreAnimation(View, dto));
            await PlayPicks(dto);
        }

        private async Task PlayPicks(BonusDtoBase dto)
        {
            Engine.SetAsCurrentScene(View.Scene);
            while (!dto.BonusGameState.HasFlag(BonusGameState.Finish))
            {
                var selection = new Selection(View.Items.Select(i => new SelectionItem((Monosyne.Scene.V3.Widgets.AbstractButtonNode)i)).ToArray());
                var choice = await selection.SelectionResult();
                selection.Unsubscribe();
                await Play(ActionSource.BuildItemClickAnimation(View, choice.SelectedIndex, dto));
                dto = await Processor.Process(choice, DataBuilder);
                await Play(ActionSource.BuildResponseAnimation(View, dto));
            }

            await Play(ActionSource.BuildFinishAnimation(View, dto));
            if (FinishPopupBuilder != null)
            {
                if (_finishPopupDelay > 0)
                {
                    await Task.Delay(TimeSpan.FromSeconds(_finishPopupDelay));
                }

                FinishPopupBuilder.CreatePopup(CreateBonusFinishPopupContext());
                await Engine.BuildSceneAsync(() => FinishPopupBuilder.Popup);
                Engine.AddAsPopup(FinishPopupBuilder.Popup.Scene);
                var share = await FinishPopupBuilder.Popup.WaitForResult();
                IsShare = share;
                _setSharing?.Invoke(share);
                Engine.RemovePopup();
            }
        }

        private Task Play(AbstractIntervalAction action)
        {
            return action == null ? Task.CompletedTask : ((Monosyne.Scene.V3.AbstractNode)View.Scene).StartSeriesAsync(action);
        }

        protected virtual BonusPopupContextBase CreateBonusFinishPopupContext()
        {
            return new BonusFinishPopupContext(GetFormula(), GetTotalWin(), new[] { "txt_totalWin" }, new[] { "txt_formula" },
                AdditionalParams.BonusPreloaderContext.MachinePopupSharingSettings);
        }
    }
}
