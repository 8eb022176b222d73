/*
 * Loads the bingo assets and the indication, each reporting success as a bool. It raises timer
 * tick events that carry a TimeSpan, plus an expiry event.
 */
using System;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.Interactor
{
	public interface IBingoIndicationInteractor
	{
		event Action<TimeSpan> BingoTimerTick;
		event Action BingoTimerExpired;

        Task<bool> LoadBingoAssets();
        Task<bool> LoadBingoIndication();
    }
}
