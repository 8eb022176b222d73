// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups.PearlIslandFeatureJackpotPopup is used here but not held by this program.
// 352's feature jackpot popup: shown with the jackpot won (its amount on the popup's win text, giant or not), it plays
// its show state, then waits for the player to press its back button. The scene path and the node and state names
// ("txt_win", "btn_back", "show", "show_giant") are not shown by any caller and are guessed (the scene is a placeholder
// here).
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.UI;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot.Popups
{
    [MachinesSceneResource("slot/popups/feature_jackpot/scene.object")]
    public partial class PearlIslandFeatureJackpotPopup : UIControlV3
    {
        private readonly ButtonNode _backButton;

        public PearlIslandFeatureJackpotPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager)
            : base(rootSceneObject, contentManager)
        {
            _backButton = rootSceneObject.FindById<ButtonNode>("btn_back");
        }

        public double WinAmount { get; private set; }

        public bool IsGiant { get; private set; }

        public virtual PearlIslandFeatureJackpotPopup WithParams(double winAmount, bool isGiant)
        {
            WinAmount = winAmount;
            IsGiant = isGiant;
            _sceneObject.FindById<AbstractNode>("txt_win")?.ChangeText(winAmount.ToCommaSeparatedString());
            return this;
        }

        public virtual AbstractIntervalAction GetShowPopupAction() =>
            new ChangeStateAction(IsGiant ? "show_giant" : "show", () => _sceneObject.StateMachine, shouldWait: true);

        public virtual AbstractIntervalAction WaitForBackButtonPressAction => new WaitForButtonClickedAction(_backButton);
    }
}
