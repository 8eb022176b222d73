/*
 * A global merged ace challenge flag, plus an async check of whether one album supports it.
 */
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
	public interface IMergedAceChallengeConfig
	{
		bool MergedAceChallengeEnabled { get; }

		Task<bool> SupportsMergedAceChallenge(int albumId);
	}
}
