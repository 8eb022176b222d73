// using SF.Common.Enum.Feature; (a namespace the program does not hold; nothing of it is used here, and declaring it would hide System.Enum inside SF.Common)

namespace BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts
{
    /// <summary>
    /// Features are queued with AddFeature, then moved by Start, Finish or Skip; Reset clears them.
    /// </summary>
    public interface IManageableFeature : IReadOnlyFeatureManager, IFeatureManagersUpdater
    {
        void AddFeature(int id, string trigger, int triggerId);
        void Start();
        void Finish();
        void Skip();
        void Reset();
    }
}
