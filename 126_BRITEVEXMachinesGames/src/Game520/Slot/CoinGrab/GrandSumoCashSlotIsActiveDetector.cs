/*
 * Decides which game field counts as active for a spin. During respins fields 1 to 4 are active,
 * otherwise only field 0. WasActive reads whether the given response was itself a respin, while
 * WillBeActive reads whether the next spin will be one.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab
{
    public class GrandSumoCashSlotIsActiveDetector : IActivityDetector
    {
        public bool WasActive( int gameFieldIndex, SpinResponseEx spinResponseEx )
        {
            if ( spinResponseEx.Respin.WasRespin )
            {
                return gameFieldIndex == 1 ||
                    gameFieldIndex == 2 ||
                    gameFieldIndex == 3 ||
                    gameFieldIndex == 4;
            }

            // Any other index, such as 5 or a negative one, is inactive in both modes.
            return gameFieldIndex == 0;
        }

        public bool WillBeActive( int gameFieldIndex, SpinResponseEx spinResponseEx )
        {
            if ( spinResponseEx.Respin.NextSpinWillBeRespin )
            {
                return gameFieldIndex == 1 ||
                    gameFieldIndex == 2 ||
                    gameFieldIndex == 3 ||
                    gameFieldIndex == 4;
            }

            return gameFieldIndex == 0;
        }
    }
}
