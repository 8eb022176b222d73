/*
 * Recovery contract with a paired Initialize and DeInitialize lifecycle.
 */
namespace BRITEVEX.ElevatorMiniGame.Common.Recovery
{
    public interface IElevatorMiniGameRecovery
    {
        void Initialize();
        void DeInitialize();
    }
}
