/*
 * Clans root interactor contract: merged ace challenge members identical to
 * IMergedAceChallengeConfig, a trigger reset, dequeuing of composite event args, a received check,
 * affected card lookup and the current clan as a string.
 */
using System.Collections.Generic;

using BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Messaging.Model;

using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Root.Interactor
{
	public interface IClansCRSRootInteractor
	{
		bool MergedAceChallengeEnabled { get; }

		Task<bool> SupportsMergedAceChallenge(int albumId);

		void ResetTriggers();
		IEnumerable<CompositeCardsReceivedEventArgs> DequeueEventArgs();
		bool HasReceivedCards();
		Task<IEnumerable<SlotoCardsV2.Album.Common.Model.CardState>> GetAffectedCards(CardsReceivedEventArgs receivedEventArgs);
		Task<string> GetCurrentClan();
    }
}
