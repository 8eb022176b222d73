/*
 * Gathers the ace challenge operations. It loads the challenge and builds progress view data for a
 * cards-received event. By album id, it fetches background and spin-holder image streams and the
 * spin balance, loads assets, reports whether mementos apply, and checks a card array for new ace
 * cards.
 */
using System.IO;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;
using Monosyne;
using System.Threading;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Interactor
{
    public interface IAceProgressInteractor
    {
        Task<Unit> LoadAceChallenge(CardsReceivedEventArgs eventArgs);
        Task<AceProgressViewData> GetProgressViewData(CardsReceivedEventArgs eventArgs);
        Task<Stream> GetBackground(int albumId);
		Task<Stream> GetSpinHolder(int albumId);
        Task<int> GetSpinBalance(int albumId);
		Task<bool> LoadAssets();
		bool WithMementos(int albumId);
		Task<bool> CheckIfHasNewAceCards(int albumId, CardState[] cards, CancellationToken ct);
	}
}
