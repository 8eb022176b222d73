/*
 * Declares the disposable cabin layout view: it reports door clicks with two ints and shows pick
 * results, shimmers, door counts, the active cabin and hidden cabins.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.PickGame.API.Enum;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.DoorsGame.View.Contract
{
	public interface IDoorsGameCabinLayoutView : IPresenterView, IDisposable
	{
		event Action<int, int> DoorClicked;
		/// <summary>
		/// Returns a Task, so the caller can await the result being shown before its next step.
		/// </summary>
		Task ShowPickResult(PickGameItemType pickResult, int doorPosition, int cabinId);
		void RunShimmersOnCabin(int cabinId);
		void SetDoorsAmount(int doorsAmount);
		void SetCurrentActiveCabin(int activeCabinIndex);
		void ResetTransitions();
		void HideCabin(int index);
	}
}
