/*
 * Holds how long, in milliseconds, each speech-bubble line stays before switching on its own.
 */
namespace BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter
{
    public class CasinoGuardBubbleSpeechParameters
    {
        public readonly int AutoSwitchTimeMs;

        public CasinoGuardBubbleSpeechParameters(int autoSwitchTimeMs)
        {
            AutoSwitchTimeMs = autoSwitchTimeMs;
        }
    }
}
