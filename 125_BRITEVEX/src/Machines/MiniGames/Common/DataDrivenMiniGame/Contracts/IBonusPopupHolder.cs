/*
 * Holds a bonus popup for one minigame: CreatePopup builds the popup, GetPopup returns it as a
 * SceneBase, and Dispose releases the holder.
 */
using System;
using NewMinigameEngine.Core;
using BRITEVEX.Machines.MachineList;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.Contracts
{
    public interface IBonusPopupHolder : IDisposable
    {
        SceneBase GetPopup();
        /// <summary>
        /// create popup and associate internally with this minigame
        /// </summary>
        void CreatePopup(BonusDtoBase bonusDtoBase, object bonusShowablePopupData = null);

        /// <summary>
        /// Returns a task for showing the popup; as in CreatePopup, the optional data argument
        /// defaults to null.
        /// </summary>
        System.Threading.Tasks.Task GetShowPopupTask(BonusDtoBase bonusDtoBase, object bonusShowablePopupData = null);
    }
}
