/*
 * Balance variant with the same members as Balance, but with no checks, no desync reports, and
 * logging only around reservations. Display is moved directly rather than derived. SetRealBalance
 * overwrites it with the real value, increases and decreases move real and display together, and
 * DecreaseDelta adds the revealed amount to display. The silent setters change only real and
 * delta, so display and real − delta can differ. Reservations behave as in Balance.
 */
namespace BRITEVEX.UserScore.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using BRITEVEX.Contracts.Balance;

    using XLog;

    public class OptimisticBalance: IBalance
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OptimisticBalance");
        /// <summary>
        /// Not derived from real and delta here; each method updates it on its own.
        /// </summary>
        private double _displayBalance;
        private double _realBalance;
        private double _delta;

        #region Properties

        public double DisplayBalance => _displayBalance;
        public double RealBalance => _realBalance;
        public double ReservedDelta => CalculateReservedBalance();
        /// <summary>
        /// Floored at zero like Balance, but without logging.
        /// </summary>
        public double DisplayBalanceWithoutReservedDelta => CalculateDisplayBalanceWithoutReservedDelta();

        private double CalculateDisplayBalanceWithoutReservedDelta()
        {
            return Math.Max(DisplayBalance - ReservedDelta, 0);
        }

        public double RealBalanceWithoutReservedDelta => CalculateRealBalanceWithoutReservedDelta();

        private double CalculateRealBalanceWithoutReservedDelta()
        {
            return Math.Max(RealBalance - ReservedDelta, 0);
        }

        public double Delta => _delta;

        #endregion

        #region Events

        public event Action<double, double> Changed = delegate { };

        public event Action Updated = delegate { };

        #endregion

        /// <summary>
        /// Same store as in Balance: reserving again under an existing key replaces the amount.
        /// </summary>
        private Dictionary<string, double> _reservedBalance = new Dictionary<string, double>(); 
        
        /// <summary>
        /// Ignores the pending delta: with _delta 200, SetRealBalance(1000) shows 1000, where
        /// Balance would show 800.
        /// </summary>
        public void SetRealBalance(double realBalance)
        {
            var displayBalanceClone = _displayBalance;

            _realBalance = realBalance;
            _displayBalance = realBalance;

            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Inputs are not checked, so a negative amount here raises both values.
        /// </summary>
        public void DecreaseBalance(double delta)
        {
            var displayBalanceClone = _displayBalance;

            _realBalance -= delta;
            _displayBalance -= delta;

            Changed(displayBalanceClone, _displayBalance);
        }

        public void IncreaseBalance(double coins)
        {
            var displayBalanceClone = _displayBalance;

            _realBalance += coins;
            _displayBalance += coins;

            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Replaces _delta instead of adding to it and leaves display and Changed alone: with
        /// _delta 200, SetRealBalanceSilent(1500, 500) leaves _delta 500.
        /// </summary>
        public void SetRealBalanceSilent(double realBalance, double delta)
        {
            _realBalance = realBalance;
            _delta = delta;
        }

        /// <summary>
        /// Only real changes; display keeps its old value until a non-silent method moves it.
        /// </summary>
        public void SetRealBalanceSilent(double realBalance)
        {
            _realBalance = realBalance;
        }

        /// <summary>
        /// Moves display by the amount itself rather than recomputing it: with display 800 and
        /// _delta 700, DecreaseDelta(300) gives display 1100 and _delta 400.
        /// </summary>
        public void DecreaseDelta(double delta)
        {
            var displayBalanceClone = _displayBalance;

            _delta -= delta;
            _displayBalance += delta;

            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Does nothing and raises no event, unlike Balance.UpdateBalance.
        /// </summary>
        public void UpdateBalance()
        {

        }

        /// <summary>
        /// Zeroes delta only; display is not recomputed and Changed is not raised.
        /// </summary>
        public void ResetDeltaSilent()
        {
            _delta = 0;
        }

        #region Reservation

        /// <summary>
        /// Overwrites the amount by key and raises Changed with unchanged values, as Balance does.
        /// </summary>
        public void ReserveBalance(string key, double value)
        {
            _reservedBalance[key] = value;
            Log.Debug($"{nameof(ReserveBalance)}(key = {key}, value = {value}).");
            Changed(_displayBalance, _displayBalance);
            Log.Debug($"Balance state: {PrintState()}");
            Log.Debug($"Reserved balance state: {PrintReservedBalanceState()}");
        }

        /// <summary>
        /// Unknown keys are ignored without an event.
        /// </summary>
        public void ReleaseBalance(string key)
        {
            if (_reservedBalance.ContainsKey(key))
            {
                var reservedValue = _reservedBalance[key];
                _reservedBalance.Remove(key);
                Log.Debug($"{nameof(ReleaseBalance)}(key = {key}). Released value = {reservedValue}.");
                Changed(_displayBalance, _displayBalance);
                Log.Debug($"Balance state: {PrintState()}");
                Log.Debug($"Reserved balance state: {PrintReservedBalanceState()}");
            }
        }

        /// <summary>
        /// No event is raised when nothing was reserved.
        /// </summary>
        public void ReleaseAll()
        {
            Log.Debug($"{nameof(ReleaseAll)}().");

            if (!_reservedBalance.Any())
            {
                return;
            }

            _reservedBalance.Clear();
            Changed(_displayBalance, _displayBalance);
            Log.Debug($"Balance state: {PrintState()}");
            Log.Debug($"Reserved balance state: {PrintReservedBalanceState()}");
        }

        private double CalculateReservedBalance()
        {
            if (!_reservedBalance.Any())
            {
                return 0;
            }

            return _reservedBalance.Values.Sum();
        }

        [Conditional("DEV_BUILD")]
        private void OnUpdated()
        {
            Updated();
        }

        private string PrintState()
        {
            return $"Delta = {_delta:F2}, RealBalance = {_realBalance:F2}, DisplayBalance = {_displayBalance:F2}, ReservedDelta = {ReservedDelta:F2}";
        }

        /// <summary>
        /// Same format as Balance: each pair is followed by ", ", or the text is "No reserved
        /// balance" when nothing is reserved.
        /// </summary>
        private string PrintReservedBalanceState()
        {
            var stringOfReservedBalance = string.Empty;

            foreach (var keyValue in _reservedBalance)
            {
                stringOfReservedBalance += $"{keyValue.Key}:{keyValue.Value}, ";
            }

            if (string.IsNullOrEmpty(stringOfReservedBalance))
            {
                stringOfReservedBalance = "No reserved balance";
            }

            return stringOfReservedBalance;
        }

        #endregion
    }
}
