/*
 * Contract for a popup that starts its animation from show-popup event info.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts
{
	public interface IStartable
	{
		void StartAnimation(IShowPopupEventInfo showPopupEventInfo);
	}
}
