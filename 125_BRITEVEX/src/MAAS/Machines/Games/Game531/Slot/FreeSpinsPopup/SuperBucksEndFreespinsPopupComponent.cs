/*
 * Shows the end-of-free-spins popup with the total free-spins win and the accumulated free-spin
 * count, then waits for the player to press its back button. ShowPopup builds one sequential
 * action from SetupPopup and plays it on the animation player's channel. It waits for the channel
 * to finish before returning an empty result. The popup node, its texts and its button are found
 * during initialization, before base initialization. The text actions resolve those nodes only
 * when they run.
 */
using System.Threading.Tasks;
using Core;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.AnimationPlayer.Contracts;
using System;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.Characteristics.GameConstants;
using BRITEVEX.Characteristics;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationPlayer;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.TextModifiers;
using Monosyne.Scene.V3.Renderers;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.TextValueFormatter.Implementation;


namespace BRITEVEX.MAAS.Machines.Games.Game531.Slot.FreeSpinsPopup
{
    public class SuperBucksEndFreespinsPopupComponent : EndFreespinsPopupComponent
    {
        /// <summary>
        /// The channel the popup sequence is played on; ShowPopup waits for this channel to finish.
        /// </summary>
        private const string ChannelId = "ShowHideBonusGame";

        private const string Popup = "fs_Win";
        private const string FsWinTexts = "txt_spins";
        private const string BackButtonText = "btn_backToGame";
        
        private Monosyne.Scene.V3.ControlNode _popup;
        private Monosyne.Scene.V3.BitmapTextNode _totalWinTexts;
        private Monosyne.Scene.V3.BitmapTextNode _totalFsWinTexts;
        private ButtonNode _backButton;
        
        /// <summary>
        /// Formats the amount for the total-win text. When it is null, the amount falls back to a
        /// comma-separated string that keeps its fraction.
        /// </summary>
        private IValueFormatter _winValueFormatter = new SimpleDigitRangeFormatter();
        
        private IChannelControllable _animationPlayer;
        public SuperBucksEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder,
                                                            AnimationPlayerComponent animationPlayerHolder) : base(componentHolder)
        {
            _animationPlayer = animationPlayerHolder.AnimationPlayer;
        }

        protected override void OnInitialize()
        {
            _popup = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.ControlNode>(Popup);
            _totalWinTexts = _popup.FindById<Monosyne.Scene.V3.BitmapTextNode>("txt_totalWin");
            _totalFsWinTexts = _popup.FindById<Monosyne.Scene.V3.BitmapTextNode>(FsWinTexts);
            _backButton = _popup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>(BackButtonText);
            
            base.OnInitialize();
        }

        protected override async Task<OperationResult<SharingPopupResult>> ShowPopup(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            await _animationPlayer.PlayAndWaitForChannelFinished(ChannelId, SetupPopup(currentResponse), DisposeToken);
            return new OperationResult<SharingPopupResult>();
        }
        
        protected virtual AbstractIntervalAction SetupPopup(SpinResponseEx currentResponse)
        {
            var builder = SeriesActionBuilder.CreateActionBuilder();
            var totalFsWin = GetFreeSpinsWinAmount(currentResponse);
            builder.Add(new ChangeTextAction(_winValueFormatter == null
                                                ? totalFsWin.ToCommaSeparatedStringWithFractional()
                                                : _winValueFormatter.Format(totalFsWin), () => _totalWinTexts ));
            // Both texts are written before the show state is awaited, so the popup appears with
            // its final values.
            builder.Add(new ChangeTextAction(currentResponse.AccumulatedFreeSpinsAmount.ToString(), () => _totalFsWinTexts ));
            builder.Add(new WaitStateAction("show", new StateMachineSource(() => _popup.StateMachine)));
            // The bottom panel stays disabled from the end of the show state until the hide state
            // completes, which covers the wait for the back button. Enabling it earlier would
            // leave the panel usable while the popup is still on screen.
            builder.Add(new FuncIntervalAction(() => MachinesEventAggregator.DisableBottomPanel.Raise()));
            // The sequence blocks here until the back button is clicked, which keeps the channel
            // and ShowPopup waiting.
            builder.Add(new WaitForButtonClickedAction(_backButton));
            builder.Add(new WaitStateAction("hide", new StateMachineSource(() => _popup.StateMachine)));
            builder.Add(new FuncIntervalAction(() => MachinesEventAggregator.EnableBottomPanel.Raise()));
            
            return builder.Build();
        }
    }
}
