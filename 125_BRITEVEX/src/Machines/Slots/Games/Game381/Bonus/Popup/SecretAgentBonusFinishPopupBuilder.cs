/*
 * Builds the Game381 bonus finish popup from a bonus-specific context. CustomCreatePopup casts the
 * context and creates a FinishPopupBase for "bonus/win/scene.object". The popup has total-win
 * text, back and share controls, and an init action that writes the bonus win and multiplier
 * strings. Showing and hiding run the base actions in parallel with switching the scene's "sounds"
 * node to "play" or back to "default".
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using NewMinigameEngine.Core;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.Popups;
using BRITEVEX.Machines.Slots.Games.Game381.Bonus.Popup;
using System;

namespace BRITEVEX.Machines.Slots.Games.Game381.Bonus.Popup
{
    public class SecretAgentBonusFinishPopupBuilder : BonusFinishPopupBuilderBase
    {
        public SecretAgentBonusFinishPopupBuilder() : base(true)
        {
        }

        protected override FinishPopupBase CustomCreatePopup(BonusPopupContextBase popupContext)
        {
            // A direct cast, so passing any other BonusPopupContextBase throws
            // InvalidCastException.
            SecretAgentBonusFinishPopupContext context = (SecretAgentBonusFinishPopupContext)popupContext;
            return new FinishPopupBase(null, context.TotalWin, new string[] { "txt_totalWin" }, new string[0],
                context.MachinePopupSharingEnabled, WinType.None, "btn_backToGame", "ckx_share",
                "bonus/win/scene.object", CreateCustomInitAction(context.BonusWin, context.BonusMultiplier), false, false);
        }

        /// <summary>
        /// The returned delegate captures both strings and fills every node with the ids "txt_win"
        /// and "txt_multiplier" in whatever scene it is given.
        /// </summary>
        private static Action<SceneBase> CreateCustomInitAction(string bonusWin, string bonusMultiplier)
        {
            return delegate (SceneBase sceneBase)
            {
                sceneBase.Scene.FindAllById<AbstractNode>("txt_win").ChangeText(bonusWin);
                sceneBase.Scene.FindAllById<AbstractNode>("txt_multiplier").ChangeText(bonusMultiplier);
            };
        }

        public override AbstractIntervalAction DoBeforeShow(BonusDtoBase bonusGameDto)
        {
            // The node is looked up when DoBeforeShow is called. The lambda reads its StateMachine
            // only when the state change runs.
            ControlNode popupSound = Popup.Scene.BfSearch<ControlNode>("sounds");
            return new ParallelInterval(
                base.DoBeforeShow(bonusGameDto),
                new ChangeStateAction("play", () => popupSound.StateMachine)
            );
        }

        public override AbstractIntervalAction DoBeforeHide(BonusDtoBase bonusGameDto)
        {
            // Resets the sound node to "default" alongside the base hide action.
            ControlNode popupSound = Popup.Scene.BfSearch<ControlNode>("sounds");
            return new ParallelInterval(
                base.DoBeforeHide(bonusGameDto),
                new ChangeStateAction("default", () => popupSound.StateMachine)
            );
        }
    }

    /// <summary>
    /// Carries the already formatted strings and the sharing flag from the caller to
    /// CustomCreatePopup.
    /// </summary>
    public class SecretAgentBonusFinishPopupContext : BonusPopupContextBase
    {
        public readonly string BonusWin;
        public readonly string BonusMultiplier;
        public readonly string TotalWin;
        public readonly bool MachinePopupSharingEnabled;

        /// <summary>
        /// The base receives the same scene path that CustomCreatePopup uses for the popup.
        /// </summary>
        public SecretAgentBonusFinishPopupContext(string bonusWin, string bonusMultiplier, string totalWin, bool machinePopupSharingEnabled) : base("bonus/win/scene.object")
        {
            BonusWin = bonusWin;
            BonusMultiplier = bonusMultiplier;
            TotalWin = totalWin;
            MachinePopupSharingEnabled = machinePopupSharingEnabled;
        }
    }
}
