/*
 * Two async operations for one cards received event: get the affected card states, or load the
 * album state. GetAffectedCards has the same signature as in ICardsReceivedInteractor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

using Monosyne;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Loader
{
	public interface IAffectedCardsLoader
	{
		Task<IEnumerable<CardState>> GetAffectedCards(CardsReceivedEventArgs eventArgs);

		Task<Unit> LoadAlbumState(CardsReceivedEventArgs eventArgs);
	}
}
