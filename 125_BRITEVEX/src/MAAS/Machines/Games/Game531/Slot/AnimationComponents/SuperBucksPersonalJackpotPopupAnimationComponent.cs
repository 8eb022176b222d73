/*
 * Shows a personal jackpot win popup. OnInitialize subscribes to the "PersonalJackpots.ShowPopups"
 * event and keeps the latest list it delivers, and it also looks up the popup's scene nodes.
 * ShowJackpotPopupAnimation then builds a series that sets the win text, plays "show", waits for
 * the close button, clears the stored data, plays "hide" and finally runs the caller's action.
 * OnInitialize must run before the animation is built, because the nodes and the formatter are
 * only set there.
 */
namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.AnimationComponents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EventBus.Filters;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using BRITEVEX.AnimationActions;
    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.Machines.Slots.Components;
    using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;
    using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
    using BRITEVEX.Machines.Slots.Games.Common.Components.Data;
    using BRITEVEX.TextValueFormatter.Contracts;
    using BRITEVEX.TextValueFormatter.Implementation;
    using SmPersonalJackpots;

    public class SuperBucksPersonalJackpotPopupAnimationComponent : SlotComponentBase
    {
        private readonly EventBus.IEventBusSubscriber _eventBusService;

        /// <summary>
        /// Replaced wholesale by each event and cleared when the popup closes, so a later spin with
        /// no new event shows no popup.
        /// </summary>
        private List<PersonalJackpotShowPopupEventInfo> _wonJackpotData;
        private IDisposable _personalJackpotSubscription;

        private ControlNode _jackpotWinContainer;
        private IValueFormatter _formatter;
        private BitmapTextNode _jpWinTxt;
        private ButtonNode _closeBtn;

        public SuperBucksPersonalJackpotPopupAnimationComponent(EventBus.IEventBusSubscriber eventBusService)
        {
            _eventBusService = eventBusService;
        }

        public Monosyne.Actions.Interval.AbstractIntervalAction ShowJackpotPopupAnimation(Monosyne.Actions.Interval.AbstractIntervalAction enableBottomPanel)
        {
            // With nothing won, only the caller's action is returned, so the steps that follow
            // still run.
            if (!IsJackpotWon)
            {
                return QuickSeriesActionBuilder.CreateActionBuilder().AddAction(enableBottomPanel).Build();
            }

            var builder = SeriesActionBuilder.CreateActionBuilder();

            // Only the first entry's won value is formatted and shown; the lambda resolves the
            // text node when the action runs rather than when it is built.
            builder.Add(new AnimationActions.Text.ChangeTextAction(_formatter.Format(_wonJackpotData.ElementAt(0).WonValue.Value), () => _jpWinTxt));
            builder.Add(new WaitStateAction("show", new StateMachineSource(() => _jackpotWinContainer.StateMachine)));
            // Blocks the series until the player presses the close button.
            builder.Add(new WaitForButtonClickedAction(_closeBtn));
            // Clears the data before "hide", so IsJackpotWon is already false by the time the
            // series ends.
            builder.AddAction(new Monosyne.Actions.FuncIntervalAction(OnPopupClosed));
            builder.Add(new WaitStateAction("hide", new StateMachineSource(() => _jackpotWinContainer.StateMachine)));
            builder.Add(enableBottomPanel);

            return builder.Build();
        }

        protected override void OnInitialize()
        {
            // Each publish on the "InternalSlot" channel overwrites the stored list; the returned
            // handle is kept so OnDispose can unsubscribe.
            _personalJackpotSubscription = _eventBusService.Subscribe<List<PersonalJackpotShowPopupEventInfo>>("InternalSlot",
                "PersonalJackpots.ShowPopups", (data) =>
                {
                    _wonJackpotData = data;
                });

            // Breadth-first searches by node name; the two child nodes are searched only inside
            // the "jp_Win" container.
            _jackpotWinContainer = GameEnvironment.RootScene.BfSearch<ControlNode>("jp_Win");
            _jpWinTxt = _jackpotWinContainer.BfSearch<BitmapTextNode>("txt_jpWin");
            _closeBtn = _jackpotWinContainer.BfSearch<ButtonNode>("close_btn");
            _formatter = new SimpleDigitRangeFormatter();
        }

        protected override void OnDispose()
        {
            // Unsubscribes first so no event can refill the list after it is cleared.
            _personalJackpotSubscription.DisposeIfNotNull();
            _wonJackpotData?.Clear();
            base.OnDispose();
        }

        /// <summary>
        /// False both before the first event (null) and after a popup has closed (empty).
        /// </summary>
        private bool IsJackpotWon => _wonJackpotData != null && _wonJackpotData.Count > 0;

        private void OnPopupClosed()
        {
            _wonJackpotData.Clear();
        }
    }
}
