/*
 * Exposes the machine-info, tutorial and promo storages to the widget as read-only properties and
 * derives a progress text from the earned count. The constructor subscribes to changes in the
 * earned count and computes the text straight away. Dispose removes that subscription, so the
 * owner must call it, or the storage keeps calling into this instance.
 */
namespace BRITEVEX.Trophies.Widget.Interactor
{
    using System;
    using System.Global;

    using SF.Common;
    using Common.Model;
    using Common.Storage;

    public class TrophiesWidgetInteractor : ITrophiesWidgetInteractor, IDisposable
    {
        private readonly ITrophiesMachineInfoStorage _machineInfoStorage;
        private readonly ITrophiesTutorialStorage _trophiesTutorialStorage;
        private readonly ITrophiesPromoStorage _trophiesPromoStorage;

        public IReadOnlyProperty<TrophiesStatus> MachineStatus => _machineInfoStorage.MachineStatus;
        public IReadOnlyProperty<double> CurrentBet => _machineInfoStorage.CurrentBet;
        public TrophiesMachineIconModel MachineIconModel => _machineInfoStorage.MachineIconModel;
        public IReadOnlyProperty<double> MinBetAmount => _machineInfoStorage.MinBetAmount;
        public IReadOnlyProperty<string> MachineProgress => _machineProgress;
        /// <summary>
        /// True only when the earned count equals the total and no promo is active. For example,
        /// Earned 10 and Total 10 with a promo active gives false.
        /// </summary>
        public bool AllEarned => _machineInfoStorage.MachineInfo.Earned == _machineInfoStorage.MachineInfo.Total && !HasActivePromo.Value;

        public IReadOnlyProperty<bool> HasTutorial => _trophiesTutorialStorage.HasTutorial;
        public IReadOnlyProperty<bool> HasActivePromo => _trophiesPromoStorage.IsActive;

        /// <summary>
        /// Backing store for MachineProgress, holding text such as "3/10".
        /// </summary>
        private readonly ReactiveProperty<string> _machineProgress = new ReactiveProperty<string>();


        public TrophiesWidgetInteractor(ITrophiesMachineInfoStorage machineInfoStorage, ITrophiesTutorialStorage trophiesTutorialStorage, ITrophiesPromoStorage trophiesPromoStorage)
        {
            _machineInfoStorage = machineInfoStorage;
            _trophiesTutorialStorage = trophiesTutorialStorage;
            _trophiesPromoStorage = trophiesPromoStorage;
            _machineInfoStorage.Earned.ValueChanged += OnEarnedChanged;
            // Seeds the text from the current count, so it is set before any change arrives.
            OnEarnedChanged(_machineInfoStorage.Earned.Value);
        }

        private void OnEarnedChanged(int earned)
        {
            // Total is read on each call, but only Earned changes trigger an update, so a change
            // to Total alone does not refresh the text. For example, earned 3 and total 10 gives
            // "3/10".
            _machineProgress.Set($"{earned}/{_machineInfoStorage.Total}");
        }

        public void Dispose()
        {
            _machineInfoStorage.Earned.ValueChanged -= OnEarnedChanged;
        }

    }
}
