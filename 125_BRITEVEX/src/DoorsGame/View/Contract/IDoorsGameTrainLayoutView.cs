/*
 * Disposable train layout view: places static cabin and door nodes, sets door states by
 * PickGameItemType, plays transitions, hides cabins, and sets the door count and active cabin.
 */
using System;
using Monosyne.Scene.V3;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameTrainLayoutView : IPresenterView, IDisposable
	{
		void SetStaticTrainCabinView(ContainerNode trainCabin, int cabinId);
		void SetDoorState(int doorId, PickGameItemType type);
		void ShowTransitionAnimation(int id);
		void HideCabin(int index);
		/// <summary>
		/// Takes a door and its frame as two separate AbstractNodes for one door position.
		/// </summary>
		void SetStaticCabinDoor(AbstractNode door, AbstractNode doorFrame, int doorPosition);
		void SetCurrentActiveCabin(int activeCabinIndex);
		void SetDoorsAmount(int doorsAmount);
	}
}
