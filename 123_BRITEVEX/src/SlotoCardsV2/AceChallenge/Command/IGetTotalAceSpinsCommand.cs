/*
 * Computes the total ace spins as an int from a cards-received event and a sequence of card
 * states. Caching is off by default.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
	public interface IGetTotalAceSpinsCommand
	{
        Task<int> Execute(CardsReceivedEventArgs eventArgs, IEnumerable<CardState> cards, bool useCache = false);
	}
}
