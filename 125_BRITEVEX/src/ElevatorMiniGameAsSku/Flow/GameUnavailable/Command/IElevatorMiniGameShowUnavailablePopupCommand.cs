/*
 * Shows one of two unavailable popups and can be stopped by a token; the view context defaults to
 * null and the overlay to false, so both may be omitted.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Command
{
	public interface IElevatorMiniGameShowUnavailablePopupCommand
	{
		Task Execute(GameUnavailablePopupType popupType, CancellationToken stopToken, IViewContext viewContext = null, 
			bool withOverlay = false);
	}
}
