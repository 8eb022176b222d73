/*
 * Lets the controller start and stop the handling of bonus changes.
 */
namespace BRITEVEX.BonusAutocollect.Service
{
    internal interface IBonusAutocollectService
    {
        void StratHandleRecovery();
        void StopHandleRecovery();
    }
}
