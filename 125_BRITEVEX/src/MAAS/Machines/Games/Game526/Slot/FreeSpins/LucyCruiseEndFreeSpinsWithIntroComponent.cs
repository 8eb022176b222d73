/*
 * Shows the end-of-free-spins sharing popup with an intro scene inside it. ShowPopup starts the
 * popup display task, builds the intro node from a path pattern filled with the free-spin mode id,
 * and adds it under the popup with a lower draw order than the popup scene. When the popup opens,
 * the intro plays its start state; after that state's enter-action time the popup scene gets show
 * and the intro moves to its loop state. Once the display task ends, the intro is detached and
 * disposed.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game526.Slot.FreeSpins
{
    using System.Threading;
    using System.Threading.Tasks;
    using AutofacExtensions.Controllers;
    using CommonViews.Contracts;
    using global::Core;
    using BRITEVEX.Machines.Slots.Components.PopupsComponents;
    using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Events;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    using BRITEVEX.Machines.Networking.Model;

    public class LucyCruiseEndFreeSpinsWithIntroComponent : EndFreespinsPopupComponent
    {
        private ISlotsComponents526Configuration _configuration;

        public LucyCruiseEndFreeSpinsWithIntroComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder)
            : base(componentHolder)
        {
        }

        public void AddConfiguration(ISlotsComponents526Configuration configuration)
        {
            this._configuration = configuration;
        }

        protected override async Task<OperationResult<SharingPopupResult>> ShowPopup(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Either the stop token or the dispose token cancels both the intro timing and the
            // popup display.
            var linkedSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken, DisposeToken);
            var linkedToken = linkedSource.Token;

            // настраиваем попап рамок
            var mainPopup = CreateSharingPopup(currentResponse, previousResponse);
            mainPopup.Scene.DrawOrder = 1;

            // The display task is created here but awaited only after the intro is wired up and
            // DoOpen is called.
            var mainPopupResult = this.CreateAndShowPopup(
                LoadingOverlayFactory,
                () => mainPopup,
                ViewContext,
                SF.Common.UI.ViewContext.ShowingBehaviorHelper.ConfigureScale(
                    SF.Common.UI.ViewContext.ShowingBehaviorHelper.ConfigureFade(SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior(),
                            settings => settings.FadeCoefficient = 0.8f),
                        setting => setting.ScaleTo = GameViewContext.View.TransformModel.Scale.X),
                linkedToken);

            // создаем попап с интро
            var popupPath = string.Format(_configuration.FreeSpinsIntroPopupPatternPath, currentResponse.FreeSpinModeId);
            var introPopup = (ControlNode)SceneFactory.CreateAndInitialize<AbstractNode>(popupPath);
            introPopup.DrawOrder = 0;
                
            // добавляем попап с интро рамкам
            mainPopup.AddChild(introPopup);

            // подписываемся на открытие рамок и говорим ему показать анимацию
            System.Action onMainPopupOpened = null;
            // Assigned after the declaration so the lambda can unsubscribe itself; it exits before
            // unsubscribing if cancellation was already requested.
            onMainPopupOpened = async () =>
            {
                if (linkedToken.IsCancellationRequested)
                {
                    return;
                }
                
                mainPopup.Opened -= onMainPopupOpened;
                introPopup.StateMachine.SendEvent(new ParamEvent<string>(_configuration.FreeSpinsIntroStartState));

                await GameTimer.Wait((int)introPopup
                        .StateMachine
                        .FindStateById(_configuration.FreeSpinsIntroStartState)
                        .EnterAction.DurationInMilliseconds,
                    introPopup.FramePulse,
                    linkedToken);

                // Checked again after the wait in case the token was cancelled meanwhile.
                if (linkedToken.IsCancellationRequested)
                {
                    return;
                }

                ((ControlNode)mainPopup.Scene).StateMachine.SendEvent(new ParamEvent<string>("show"));
                introPopup.StateMachine.SendEvent(new ParamEvent<string>(_configuration.FreeSpinsIntroLoopState));
            };
            mainPopup.Opened += onMainPopupOpened;
                    
            mainPopup.DoOpen();

            // The linked source is disposed even if the display task faults or is cancelled; the
            // intro cleanup below runs only on normal completion.
            try
            {
                await mainPopupResult;
            }
            finally
            {
                linkedSource.Dispose();
            }

            mainPopup.RemoveChild(introPopup);
            introPopup.Dispose();

            return mainPopupResult.Result;
        }

        /// <summary>
        /// Empty override; in this class the popup is opened by DoOpen inside ShowPopup.
        /// </summary>
        protected override void OpenPopup(EndFreespinsPopup endFreeSpinsPopup)
        {
        }
    }
}
