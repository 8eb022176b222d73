using System;
using BRITEVEX.EventBusExtensions.Params.MachineActivity;
using EventBus;

namespace BRITEVEX.Cashback.Communication
{
    /// <summary>
    /// What the cashback panel hears from the slot it is in: each spin's answer ("BRITEVEX.Machines:MachinesActivity"/
    /// "SpinResponseCoinsReceived") raises SpinStatusReceived, then UserWin when the spin won coins and
    /// UserWinLessThanBet when it won less than it bet. Listens until it is disposed.
    /// </summary>
    public class CashbackSlotCommunication : IDisposable
    {
        private readonly IDisposable _subscription;

        public CashbackSlotCommunication(IEventBusSubscriber eventBusSubscriber)
        {
            _subscription = eventBusSubscriber.Subscribe<SpinResponseCoinsData>("BRITEVEX.Machines:MachinesActivity",
                "SpinResponseCoinsReceived", OnSpinResponse);
        }

        public event Action SpinStatusReceived = delegate { };

        public event Action UserWin = delegate { };

        public event Action UserWinLessThanBet = delegate { };

        private void OnSpinResponse(SpinResponseCoinsData coins)
        {
            SpinStatusReceived();
            if (coins.WinAmount > 0)
                UserWin();
            if (coins.WinAmount < coins.TotalBet)
                UserWinLessThanBet();
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
