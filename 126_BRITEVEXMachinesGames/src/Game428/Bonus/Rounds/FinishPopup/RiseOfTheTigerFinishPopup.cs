/*
 * Builds the finish popup shown at the end of this bonus: after the base popup initializes, it can
 * switch the "tiger_medals" scene node to a state named after a tiger index. The builder casts the
 * bonus popup context to the tiger-specific context and forwards its settings and tiger index to
 * the popup constructor, with an empty formula and no formula text ids.
 */
using Monosyne.Ext.Utils;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.Popups;
using System;

namespace BRITEVEX.Machines.Games.Game428.Bonus.Rounds.FinishPopup
{
    public class RiseOfTheTigerFinishPopup : FinishPopupBase
    {
        /// <summary>
        /// A value of -1 means no medal state is applied.
        /// </summary>
        private readonly int _tigerIndex;

        public RiseOfTheTigerFinishPopup(string formula, string totalWin, string[] totalWinIdIds, string[] formulaTextIdIds, bool machinePopupSharingEnabled,
            WinType winType = WinType.Standard, string backButtonId = "btn_backToGame", string shareCheckBoxId = "ckx_share", string scenePath = "bonus/win/scene.object",
            Action<SceneBase> customInitAction = null, bool hasShare = true, int tigerIndex = -1)
            : base(formula, totalWin, totalWinIdIds, formulaTextIdIds, machinePopupSharingEnabled, winType, backButtonId, shareCheckBoxId, scenePath, customInitAction, hasShare, false)
        {
            _tigerIndex = tigerIndex;
        }

                protected override void Init()
        {
            base.Init();
            // Runs after base.Init, so the medal state is set once base initialization has
            // finished.
            SetTigerIndex(_tigerIndex);
        }

        private void SetTigerIndex(int tigerIndex)
        {
            // With -1 the scene's own state for "tiger_medals" is left as is; index 2, for
            // example, selects state "tiger_2".
            if (tigerIndex == -1)
            {
                return;
            }

            Scene.BfSearch<Monosyne.Scene.V3.ControlNode>("tiger_medals").ToState($"tiger_{tigerIndex}");
        }
    }

    internal class RiseOfTheTigerFinishPopupBuilder : BonusFinishPopupBuilderBase
    {
        protected override FinishPopupBase CustomCreatePopup(BonusPopupContextBase popupContext)
        {
            // A direct cast, so a context of any other type throws InvalidCastException here.
            var objectPopupContext = (RiseOfTheTigerBonusFinishPopupContext) popupContext;
            return new RiseOfTheTigerFinishPopup(
                string.Empty,
                objectPopupContext.TotalWin,
                objectPopupContext.TotalWinIdIds,
                new string[0],
                (bool) objectPopupContext.MachinePopupSharingSettings.MachinePopupSharingEnabled,
                objectPopupContext.WinType,
                objectPopupContext.BackButtonId,
                objectPopupContext.ShareCheckBoxId,
                objectPopupContext.ScenePath,
                objectPopupContext.CustomInitAction,
                objectPopupContext.HasShare,
                objectPopupContext.TigerIndex);
        }

        public RiseOfTheTigerFinishPopupBuilder() : base(true)
        {
        }
    }
}
