/*
 * GameFieldMode names four field modes. IActivityDetector answers, for a game-field index and a
 * response, whether that field was active and whether it will be.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts
{
    public enum GameFieldMode
    {
        NextGameField,
        CurrentGameField,
        FreeSpins,
        Mode3X5
    }

    public interface IActivityDetector
    {
        bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx);

        bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx);
    }
}
