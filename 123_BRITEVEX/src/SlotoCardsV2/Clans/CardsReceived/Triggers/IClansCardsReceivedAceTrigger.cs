/*
 * Adds to the shared cards-received trigger contract an async check that takes a stop token and
 * resolves to a bool.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Triggers;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Triggers
{
    internal interface IClansCardsReceivedAceTrigger : ICardsReceivedTrigger
    {
        Task<bool> CheckAsync(CancellationToken stopToken);
    }
}
