/*
 * Looks up jackpot prizes by id in four forms: current or previous, each either won or
 * accumulative.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Networking.Interfaces
{
    public interface IJackpot
    {
        JackpotPrize GetCurrentWonJackpotPrize(int jackpotId);
        JackpotPrize GetCurrentAccumulativeJackpotPrize(int jackpotId);
        JackpotPrize GetPreviousWonJackpotPrize(int jackpotId);
        JackpotPrize GetPreviousAccumulativeJackpotPrize(int jackpotId);
    }
}
