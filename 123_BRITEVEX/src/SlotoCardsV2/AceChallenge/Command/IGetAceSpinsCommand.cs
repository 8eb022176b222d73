/*
 * Returns an ace spins response for a cards-received event. The optional useCache flag defaults to
 * false.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
	public interface IGetAceSpinsCommand
	{
        Task<GetAceSpinsCommandResponse> Execute(CardsReceivedEventArgs eventArgs, bool useCache = false);
	}
}
