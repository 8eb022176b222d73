/*
 * Relays each Changed event of the balance as BalanceChanged with a duration attached. The
 * duration is 500 by default, or the value given to DecreaseDelta for the change that call
 * triggers. The subscription made in the constructor is removed in Dispose.
 */
namespace BRITEVEX.UserScore.Service
{
    using System;

    using BRITEVEX.Contracts.Balance;
    public class BalanceUpdater : IBalanceUpdater, IDisposable
    {
        private readonly IBalance _balance;
        private const int DefaultDuration = 500;

        public event Action<double, double, int> BalanceChanged = delegate { };

        public BalanceUpdater(IBalance balance)
        {
            _balance = balance;
            Duration = DefaultDuration;
            _balance.Changed += OnBalanceChanged;
        }

        #region Properties

        public int Duration { get; private set; }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            _balance.Changed -= OnBalanceChanged;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Duration must be set before the call because Changed fires synchronously inside
        /// DecreaseDelta: DecreaseDelta(50, 1200) reports 1200, and the next change reports 500
        /// again.
        /// </summary>
        public void DecreaseDelta(double delta, int duration = DefaultDuration)
        {
            Duration = duration;
            _balance.DecreaseDelta(delta);
        }

        #endregion

        #region Private methods

        private void OnBalanceChanged(double prev, double current)
        {
            BalanceChanged?.Invoke(prev, current, Duration);

            // Reset after every notification, so a custom duration applies to one change only.
            Duration = DefaultDuration;
        }

        #endregion
    }
}
