/*
 * Contract for holding the current machine's trophy data. Status, current bet, minimum bet and
 * earned count are read-only observable properties, while machine id, total, info and icon model
 * are plain values. Writes go only through the three setter methods, so readers cannot change this
 * state directly.
 */
using SF.Common;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Storage
{
    public interface ITrophiesMachineInfoStorage
    {
        IReadOnlyProperty<TrophiesStatus> MachineStatus { get; }

        TrophiesMachineInfoModel MachineInfo { get; }

        IReadOnlyProperty<double> CurrentBet { get; }

        IReadOnlyProperty<double> MinBetAmount { get; }
        
        IReadOnlyProperty<int> Earned { get; }
        
        int Total { get; }
        
        int MachineId { get; }
            
        TrophiesMachineIconModel MachineIconModel { get; }

        void SetMachineInfo(int machineId, TrophiesMachineInfoModel machineStatus);

        void SetMachineIconModel(TrophiesMachineIconModel machineIconModel);
        
        void SetCurrentBet(double totalBet);

    }
}
