/*
 * Shows the coin-grab popups for this game. The welcome popup writes a repeat-win line before its
 * base animation starts. The win popup shows the total win, binds a share checkbox to the
 * machine-wide sharing setting and closes through its button. Both builders open the welcome popup
 * from the same default scene path. The welcome builder skips it and returns an already completed
 * task when the coin grab was retriggered, while the retrigger builder always shows it.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.Settings;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.PopupCommandBuilder.UI;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using BRITEVEX.TextResources;
using BRITEVEX.Machines.Games.Game478.Slot.CoinsGrab;
using Monosyne.Ext.Utils;
using CheckBoxNode = SF.Common.UI.ModelView.CheckBoxNode;

namespace BRITEVEX.Machines.Games.Game478.Slot.Popups.CoingrabPopup
{
    using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
    public class MightySilverDeluxeCGWelcomePopup : CashSlotWelcomeCoinGrabPopup
    {
        private readonly AbstractNode _repeatWinNode;

        public MightySilverDeluxeCGWelcomePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
            _repeatWinNode = rootSceneObject.FindById<AbstractNode>("repeat_win");
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            // The event info must be a CoinsGrabStackedExtendedFeatureDto, otherwise the cast
            // throws.
            var message = (CoinsGrabStackedExtendedFeatureDto)showPopupEventInfo;
            var winAmount = message.CombinationWonValue.ToShorthandStringWithFractional(3, 3);

            // Once the respin feature has finished, the prize pool replaces the combination win as
            // the amount shown.
            if (message.IsRespinFeatureFinish)
            {
                winAmount = message.GetPrizePool().ToShorthandStringWithFractional(3, 3);
            }

            var text = string.Format(AppResources.MightySilverDeluxe_RepeatWinAmountCoinGrabDialogueTemplate, winAmount);
            TextHelpers.ChangeText(_repeatWinNode, text);
            // Called after the text change so the popup starts with the new amount already in
            // place.
            base.StartAnimation(showPopupEventInfo);
        }
    }

    public class MightySilverDeluxeCGWinPopup : SimpleButtonPopup
    {
        private readonly IValueFormatter _simpleDigitRangeFormatter = new SimpleDigitRangeFormatter();
        private readonly BitmapTextNode _textNode;
        private readonly CheckBoxNode _shareCheckBox;
        private readonly ContainerNode _rootSceneObject;

        public MightySilverDeluxeCGWinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager, "btn_backToGame")
        {
            _rootSceneObject = rootSceneObject;
            _textNode = _rootSceneObject.FindById<BitmapTextNode>("txt_totalWin");
            _shareCheckBox = _sceneObject.FindById<CheckBoxNode>("ckx_share");
        }

        public override void StartAnimation(IShowPopupEventInfo showPopupEventInfo)
        {
            // Subscribed on every show and removed in Closing, so each show is paired with one
            // close. Showing twice without closing would run ToggleCheckBox twice per click.
            _shareCheckBox.Clicked += ToggleCheckBox;
            _shareCheckBox.Checked = MachinePopupSharingSettings.MachinePopupSharingEnabled.Value;

            var message = (CoinsGrabStackedExtendedFeatureDto)showPopupEventInfo;
            var winAmount = _simpleDigitRangeFormatter.Format(message.GetAccumulatedWinAmount());

            // A retriggered coin grab shows the delayed repeat win instead of the accumulated win.
            if (message.IsCoingrabRetriggered())
            {
                winAmount = _simpleDigitRangeFormatter.Format(message.GetDelayedRepeatWin());
            }

            _textNode.ChangeText(winAmount);

            // Starts the popup control's show state; Closing sends it back to "default".
            _sceneObject.FindByControl().PostStateMachineEvent("show");

            this.buttonNode.Clicked += Closing;
        }

        private void ToggleCheckBox()
        {
            // Flips the stored setting and mirrors it on the checkbox, so the box shows the saved
            // value rather than its own toggled state.
            var newValue = !MachinePopupSharingSettings.MachinePopupSharingEnabled.Value;
            MachinePopupSharingSettings.MachinePopupSharingEnabled.Value = newValue;
            _shareCheckBox.Checked = newValue;
        }

        protected virtual void Closing()
        {
            // Handlers come off before the popup resets and closes, so a later show starts with
            // exactly one subscription of each.
            buttonNode.Clicked -= Closing;
            _shareCheckBox.Clicked -= ToggleCheckBox;

            _sceneObject.FindByControl().ToState("default");
            DoClose(Unit.Nothing);
        }
    }

    public class MightySilverDeluxeCoingrabRetriggerPopupBuilder : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        public MightySilverDeluxeCoingrabRetriggerPopupBuilder(string popupPath = "slot/popups/freespins/win/CoinGrab.object")
        {
            _popupPath = popupPath;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            return new ShowUnitPopupCommand<MightySilverDeluxeCGWelcomePopup>(context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<MightySilverDeluxeCGWelcomePopup>(_popupPath,
                    context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource,
                context.DefaultShowingBehavior);
        }
    }

    public class MightySilverDeluxeCoingrabWelcomePopupBuilder : IShowPopupCommandBuilder
    {
        private readonly string _popupPath;

        public MightySilverDeluxeCoingrabWelcomePopupBuilder(string popupPath = "slot/popups/freespins/win/CoinGrab.object")
        {
            _popupPath = popupPath;
        }

        public ICommandWithResult<Task> Build(IShowPopupCommandContext context, IShowPopupEventInfo showPopupEventInfo)
        {
            var message = (CoinsGrabStackedExtendedFeatureDto)showPopupEventInfo;
            // On a retrigger no popup is shown, and the returned command completes at once.
            if (message.IsCoingrabRetriggered())
            {
                return new ConstantResultCommand<Task>(Task.CompletedTask);
            }
            return new ShowUnitPopupCommand<MightySilverDeluxeCGWelcomePopup>(context.Controller,
                context.LoadingOverlayFactory,
                new SimpleFloatingPopupInitializeCommand<MightySilverDeluxeCGWelcomePopup>(_popupPath,
                    context.MachineUiFactory, showPopupEventInfo),
                context.StopTokenSource,
                context.DefaultShowingBehavior);
        }
    }
}
