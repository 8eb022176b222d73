/*
 * Produces ace progress view data for a cards-received event. By default useCache is false and
 * completionCount is -1.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Command
{
    public interface IGetAceChallengeViewDataCommand
    {
        Task<AceProgressViewData> Execute(CardsReceivedEventArgs eventArgs, bool useCache = false, int completionCount = -1);
    }
}
