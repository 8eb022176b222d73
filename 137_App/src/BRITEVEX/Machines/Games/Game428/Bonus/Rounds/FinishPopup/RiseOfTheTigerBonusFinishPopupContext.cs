// Written from the program's callers: BRITEVEX.Machines.Games.Game428.Bonus.Rounds.FinishPopup.RiseOfTheTigerBonusFinishPopupContext (machine 428's
// bonus finish popup data) is used here but not held by this program: the bonus finish popup's data and the index of the tiger shown.
using System;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;
using BRITEVEX.Machines.MiniGames.Common.Popups;
using BRITEVEX.Machines.Settings;
using NewMinigameEngine.Core;

namespace BRITEVEX.Machines.Games.Game428.Bonus.Rounds.FinishPopup
{
    public class RiseOfTheTigerBonusFinishPopupContext : BonusFinishPopupContext
    {
        public RiseOfTheTigerBonusFinishPopupContext(int tigerIndex, string formula, string totalWin, string[] totalWinIdIds,
            string[] formulaTextIdIds, MachinePopupSharingSettings machinePopupSharingSettings, WinType winType = WinType.None,
            string backButtonId = "btn_backToGame", string shareCheckBoxId = "ckx_share", string scenePath = "bonus/win/scene.object",
            Action<SceneBase> customInitAction = null, bool hasShare = true)
            : base(formula, totalWin, totalWinIdIds, formulaTextIdIds, machinePopupSharingSettings, winType, backButtonId, shareCheckBoxId,
                scenePath, customInitAction, hasShare)
        {
            TigerIndex = tigerIndex;
        }

        public int TigerIndex { get; }
    }
}
