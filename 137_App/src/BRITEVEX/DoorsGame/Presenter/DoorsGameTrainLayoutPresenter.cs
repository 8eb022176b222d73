using BRITEVEX.DoorsGame.View.Contract;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.DoorsGame.Presenter
{
    /// <summary>
    /// Lays out the doors game's train on its view: the cabins of the train's slots, the doors of the cabin being
    /// played and their states, and the train's move to the next cabin.
    /// </summary>
    public class DoorsGameTrainLayoutPresenter : PresenterBase<IDoorsGameTrainLayoutView>
    {
        public DoorsGameTrainLayoutPresenter(PresenterParameters parameters)
            : base(parameters)
        {
        }

        public void SetCabin(ContainerNode trainCabin, int trainPosition) => View.SetStaticTrainCabinView(trainCabin, trainPosition);

        public void HideCabin(int trainPosition) => View.HideCabin(trainPosition);

        /// <summary>The cabin being played (1 to 4) and its door count, before its doors are set.</summary>
        public void SetActiveCabin(int activeCabin, int doorsAmount)
        {
            View.SetCurrentActiveCabin(activeCabin);
            View.SetDoorsAmount(doorsAmount);
        }

        /// <summary>A door of the active cabin (0-based) and its frame.</summary>
        public void SetDoor(AbstractNode door, AbstractNode doorFrame, int doorPosition) => View.SetStaticCabinDoor(door, doorFrame, doorPosition);

        /// <summary>A door of the active cabin (0-based) shown as already opened on what it held.</summary>
        public void SetDoorState(int doorPosition, PickGameItemType type) => View.SetDoorState(doorPosition, type);

        public void ShowTransitionAnimation(int activeCabin) => View.ShowTransitionAnimation(activeCabin);
    }
}
