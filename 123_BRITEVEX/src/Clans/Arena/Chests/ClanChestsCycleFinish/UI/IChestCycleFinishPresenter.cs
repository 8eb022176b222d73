/*
 * Presenter that raises the collect event with its cycle finish model and can close its popup.
 */
using BRITEVEX.Clans.API.Chests.ClanChestsCycleFinish.Model;
using System;

namespace BRITEVEX.Clans.Arena.Chests.ClanChestsCycleFinish.UI
{
    public interface IChestCycleFinishPresenter
    {
        event Action<ClanChestsCycleFinishModel> OnCollectButtonClicked;

        void ClosePopup();
    }
}
