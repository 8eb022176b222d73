/*
 * Relays door clicks from the cabin layout view outward as DoorPicked, and pushes board state from
 * a PickGameBoardInfoModel into the view. ShowDoorsOnCurrentCabin sets the active cabin and its
 * door count. UpdateTransitionsStatus resets transitions before it may hide a cabin.
 * ShowPickResult returns the view's task, so callers can await the reveal.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.PickGame.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.Presenter
{
    public class DoorsGameCabinLayoutPresenter : PresenterBase<IDoorsGameCabinLayoutView>
    {
        public event Action<int, int> DoorPicked = delegate { };

        public DoorsGameCabinLayoutPresenter(PresenterParameters parameters)
            : base(parameters)
        {
            // The view's event is re-raised rather than exposed directly. DoorPicked starts as an
            // empty delegate, so raising it needs no null check when nobody has subscribed.
            View.DoorClicked += (cabinId, doorId) => DoorPicked(cabinId, doorId);
        }

        public Task ShowPickResult(PickGameItemType pickResult, int doorPosition, int cabinId)
        {
            return View.ShowPickResult(pickResult, doorPosition, cabinId);
        }

        public void RunShimmerOnCabin(int cabinId)
        {
            View.RunShimmersOnCabin(cabinId);
        }

        public void ShowDoorsOnCurrentCabin(PickGameBoardInfoModel boardInfoModel)
        {
            SetDoorsAmount(boardInfoModel);
        }

        private void SetDoorsAmount(PickGameBoardInfoModel boardInfoModel)
        {
            View.SetCurrentActiveCabin(boardInfoModel.CurrentActiveCabin);
            View.SetDoorsAmount(boardInfoModel.CurrentActiveCabinDoorsAmount);
        }

        public void UpdateTransitionsStatus(PickGameBoardInfoModel boardInfoModel)
        {
            ResetTransitions();
            HideLastCabinIfNeeded(boardInfoModel);
        }

        public void HideLastCabinIfNeeded(PickGameBoardInfoModel boardInfoModel)
        {
            // Once CurrentBoardPosition equals Boards.Length, for example position 3 with 3
            // boards, the cabin after the active one (CurrentActiveCabin + 1) is hidden.
            if (boardInfoModel.CurrentBoardPosition == boardInfoModel.Boards.Length)
            {
                View.HideCabin(boardInfoModel.CurrentActiveCabin + 1);
            }
        }

        private void ResetTransitions()
        {
            View.ResetTransitions();
        }
    }
}
