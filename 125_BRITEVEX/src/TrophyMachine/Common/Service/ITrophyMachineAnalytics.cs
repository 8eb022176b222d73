/*
 * Analytics call for the trophy machine opening with no spins.
 */
namespace BRITEVEX.TrophyMachine.Common.Service
{
    public interface ITrophyMachineAnalytics
    {
        void SendTrophyMachineOpenedWithoutSpins();
    }
}
