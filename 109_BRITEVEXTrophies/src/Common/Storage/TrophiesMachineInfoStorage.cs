/*
 * Holds the trophies data of the current machine for other code to read. SetMachineInfo copies
 * status, earned count and minimum bet into reactive properties, so subscribers are told of
 * changes. It keeps the id, the total and the model itself as plain properties that callers must
 * read again. The icon model and the current bet are set by their own methods, apart from the
 * machine info.
 */
using SF.Common;
using BRITEVEX.Trophies.Common.Model;

namespace BRITEVEX.Trophies.Common.Storage
{
    public class TrophiesMachineInfoStorage : ITrophiesMachineInfoStorage
    {
        public int Total { get; private set; }

        public int MachineId { get; private set; }

        public TrophiesMachineInfoModel MachineInfo { get; private set; }

        public TrophiesMachineIconModel MachineIconModel { get; private set; }

        /// <summary>
        /// Each reactive field is exposed only as IReadOnlyProperty, so its value changes only
        /// through this class's Set methods.
        /// </summary>
        private readonly ReactiveProperty<TrophiesStatus> _machineStatus = new ReactiveProperty<TrophiesStatus>();
        public IReadOnlyProperty<TrophiesStatus> MachineStatus => _machineStatus;

        private readonly ReactiveProperty<double> _currentBet = new ReactiveProperty<double>();
        public IReadOnlyProperty<double> CurrentBet => _currentBet;

        private readonly ReactiveProperty<int> _earned = new ReactiveProperty<int>();
        public IReadOnlyProperty<int> Earned => _earned;

        private readonly ReactiveProperty<double> _minBetAmount = new ReactiveProperty<double>();
        public IReadOnlyProperty<double> MinBetAmount => _minBetAmount;

        public void SetMachineInfo(int machineId, TrophiesMachineInfoModel machineInfo)
        {
			_machineStatus.Set(machineInfo.Status);
			MachineId = machineId;
            MachineInfo = machineInfo;
            Total = machineInfo.Total;
            _earned.Set(machineInfo.Earned);
            _minBetAmount.Set(machineInfo.MinBetAmount);
        }

        /// <summary>
        /// Independent of SetMachineInfo; switching machines does not clear or replace the icon
        /// model.
        /// </summary>
        public void SetMachineIconModel(TrophiesMachineIconModel machineIconModel)
        {
            MachineIconModel = machineIconModel;
        }

        /// <summary>
        /// Not touched by SetMachineInfo, so the bet keeps its last value across machine changes
        /// until this is called.
        /// </summary>
        public void SetCurrentBet(double totalBet)
        {
            _currentBet.Set(totalBet);
        }
    }
}
