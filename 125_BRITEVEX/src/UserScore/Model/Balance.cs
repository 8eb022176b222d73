/*
 * Tracks a balance as three numbers: the real balance, a delta already in it but held back from
 * view, and the display balance, checked against the rule display = real − delta. Public setters
 * either move real and display together, recompute display from the other two, or silently change
 * real and delta without moving display and then check the rule. Non-silent methods raise Changed
 * with the old and new display value, and reservation methods raise it with the same value twice.
 * Keyed reservations are summed into ReservedDelta and subtracted, floored at zero, only in the
 * WithoutReservedDelta properties. A broken rule is reported through a desync command and, in
 * DEBUG builds, logged and broken into an attached debugger, after which the method carries on.
 */
namespace BRITEVEX.UserScore.Model
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using SF.Common.Utils;
    using BRITEVEX.AutofacExtensions.Factories;
    using BRITEVEX.Contracts.Balance;
    using BRITEVEX.Analytics.ExtraExceptions;

    using XLog;

    public class Balance : IBalance
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("Balance");
        /// <summary>
        /// Resolves the desync-report command each time a check fails.
        /// </summary>
        private readonly ICommandFactory _commandFactory;

        /// <summary>
        /// What the player sees; the recomputing methods set it to _realBalance − _delta, and the
        /// silent setters check that it still matches.
        /// </summary>
        private double _displayBalance;
        private double _realBalance;
        /// <summary>
        /// Amount already counted in _realBalance but not yet shown; it grows in
        /// SetRealBalanceSilent and shrinks in DecreaseDelta.
        /// </summary>
        private double _delta;
        /// <summary>
        /// Reservations by key; reserving again under the same key replaces the amount instead of
        /// adding to it.
        /// </summary>
        private Dictionary<string, double> _reservedBalance = new Dictionary<string, double>();

        #region Properties

        public double DisplayBalance => _displayBalance;
        public double RealBalance => _realBalance;
        /// <summary>
        /// Sums all reservations on every read.
        /// </summary>
        public double ReservedDelta => CalculateReservedBalance();
        public double DisplayBalanceWithoutReservedDelta => CalculateDisplayBalanceWithoutReservedDelta();
        public double RealBalanceWithoutReservedDelta => CalculateRealBalanceWithoutReservedDelta();
        public double Delta => _delta;
        #endregion

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check; the arguments are
        /// the previous and the new display balance.
        /// </summary>
        public event Action<double, double> Changed = delegate { };
        public event Action Updated = delegate { };

        public Balance(ICommandFactory commandFactory)
        {
            _commandFactory = commandFactory;
        }

        /// <summary>
        /// Takes a server balance while keeping the pending delta hidden: with _delta 200,
        /// SetRealBalance(1000) makes display 800 and raises Changed from the old display to 800.
        /// </summary>
        public void SetRealBalance(double realBalance)
        {
            Log.Debug($"SetRealBalance (double realBalance = {realBalance:F2}). {PrintState()}");
            
            var displayBalanceClone = _displayBalance;

            _realBalance = realBalance;
            _displayBalance = CalculateDiaplayBalance();

            // The check runs before Changed, but a negative result is only reported; listeners
            // still receive it.
            AssertDisplayBalanceNotNegative();
            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Spends from both real and display so their difference, the delta, stays the same: real
        /// 1000 and display 800 become 900 and 700 after DecreaseBalance(100). A zero or negative
        /// amount is reported yet still applied.
        /// </summary>
        public void DecreaseBalance(double delta)
        {
            Log.Debug($"DecreaseBalance(double delta = {delta:F2}). {PrintState()}");
            AssertDeltaMoreThanZero(delta);

            var displayBalanceClone = _displayBalance;

            _realBalance -= delta;
            _displayBalance -= delta;

            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Mirrors DecreaseBalance, adding the same amount to real and display.
        /// </summary>
        public void IncreaseBalance(double coins)
        {
            Log.Debug($"IncreaseBalance(double delta = {coins:F2}). {PrintState()}");
            AssertDeltaMoreThanZero(coins);

            var displayBalanceClone = _displayBalance;

            _realBalance += coins;
            _displayBalance += coins;

            Changed(displayBalanceClone, _displayBalance);
        }

        /// <summary>
        /// Records a server balance that includes a new hidden amount, without moving display or
        /// raising Changed, so the caller must raise real by exactly delta. With display 800, real
        /// 1000 and _delta 200, SetRealBalanceSilent(1500, 500) gives _delta 700, and 1500 − 700 =
        /// 800 passes; 1600 would be reported.
        /// </summary>
        public void SetRealBalanceSilent(double realBalance, double delta)
        {
            Log.Debug($"SetRealBalanceSilent(double realBalance = {realBalance:F2}, double delta = {delta:F2}). {PrintState()}");
            AssertDeltaMoreThanZero(delta);

            _realBalance = realBalance;
            // Adds to the existing delta rather than replacing it, so several hidden amounts
            // accumulate until revealed.
            _delta += delta;
            AssertBalanceComponentsEquality();
        }

        /// <summary>
        /// Replaces real only, so the equality check passes only when the new value equals display
        /// plus the current delta.
        /// </summary>
        public void SetRealBalanceSilent(double realBalance)
        {
            Log.Debug($"SetRealBalanceSilent(double realBalance = {realBalance:F2}). {PrintState()}");
            _realBalance = realBalance;
            AssertBalanceComponentsEquality();
        }

        /// <summary>
        /// Reveals part of the hidden amount: with real 1500 and _delta 700, DecreaseDelta(300)
        /// gives _delta 400 and display 1100, raising Changed(800, 1100).
        /// </summary>
        public void DecreaseDelta(double delta)
        {
            Log.Debug($"DecreaseDelta(double delta = {delta:F2}). {PrintState()}");

            AssertDeltaMoreThanZero(delta);
            // Taking more than the remaining delta is reported, but the subtraction still happens
            // and can leave _delta negative.
            AssertDecreasedDeltaNotNegative(delta);

            // The old value is recomputed from real and delta rather than read from
            // _displayBalance, so it follows the rule even if display had drifted.
            var prevDisplayBalance = CalculateDiaplayBalance();
            _delta -= delta;
            _displayBalance = CalculateDiaplayBalance();

            AssertDisplayBalanceNotNegative();
            Changed(prevDisplayBalance, _displayBalance);
        }

        /// <summary>
        /// Recomputes display from real and delta and always raises Changed, even when the value
        /// did not move.
        /// </summary>
        public void UpdateBalance()
        {
            Log.Debug($"UpdateBalance(). {PrintState()}");
            var prevDisplayBalance = _displayBalance;
            _displayBalance = CalculateDiaplayBalance();
            AssertDisplayBalanceNotNegative();
            Changed(prevDisplayBalance, _displayBalance);

        }

        /// <summary>
        /// Drops any hidden amount so display equals real, without raising Changed.
        /// </summary>
        public void ResetDeltaSilent()
        {
            Log.Debug($"ResetDeltaSilent(). {PrintState()}");
            _delta = 0d;
            _displayBalance = CalculateDiaplayBalance();
            AssertDisplayBalanceNotNegative();
        }
        /// <summary>
        /// Sets an amount aside under a key without touching display. Changed fires with equal old
        /// and new values, which is the only event that tells listeners the reserved figures moved.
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
        /// Unknown keys are ignored and raise no event.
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
        /// Logs the call but raises no event when nothing is reserved.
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

        /// <summary>
        /// Floored at zero: display 800 with 1000 reserved gives 0, not −200. Each read also writes
        /// a debug log line.
        /// </summary>
        private double CalculateDisplayBalanceWithoutReservedDelta()
        {
            var balance = Math.Max(DisplayBalance - ReservedDelta, 0);
            Log.Debug($"{nameof(CalculateDisplayBalanceWithoutReservedDelta)}. {nameof(DisplayBalance)}: {DisplayBalance}. {nameof(ReservedDelta)}: {ReservedDelta}. Result: {balance}");
            return balance;
        }

        /// <summary>
        /// Same floor, applied against the real balance.
        /// </summary>
        private double CalculateRealBalanceWithoutReservedDelta()
        {
            return Math.Max(RealBalance - ReservedDelta, 0);
        }

        private double CalculateReservedBalance()
        {
            if (!_reservedBalance.Any())
            {
                return 0;
            }

            return _reservedBalance.Values.Sum();
        }

        private double CalculateDiaplayBalance()
        {
            return _realBalance - _delta;
        }

        /// <summary>
        /// Rejects amounts that are negative or that IsInsignificant flags.
        /// </summary>
        private void AssertDeltaMoreThanZero(double delta)
        {
            if (delta.IsInsignificant() || delta < 0)
            {
                var errorCause = $"delta = {delta} <= 0.0";
                // Only the offending amount is passed, formatted with invariant culture; the other
                // arguments are empty.
                _commandFactory.Get<ReportBalanceDesyncExceptionCommand>().Execute(
                    string.Empty,
                    string.Empty,
                    delta.ToString(CultureInfo.InvariantCulture),
                    string.Empty);
                // Compiled out outside DEBUG, so other builds only report and then continue.
                ThrowInDebug(errorCause);
            }
        }

        private void AssertDecreasedDeltaNotNegative(double delta)
        {
            var negativeIfDecreased = _delta - delta;
            // Results that IsInsignificant flags are tolerated and not reported.
            if (!negativeIfDecreased.IsInsignificant() && negativeIfDecreased < 0)
            {
                var errorCause = $"{nameof(_delta)} - delta = {(_delta - delta)} < 0.0";
                _commandFactory.Get<ReportBalanceDesyncExceptionCommand>().Execute(
                    string.Empty,
                    string.Empty,
                    delta.ToString(CultureInfo.InvariantCulture),
                    string.Empty);
                ThrowInDebug(errorCause);
            }
        }

        private void AssertDisplayBalanceNotNegative()
        {
            if (!_displayBalance.IsInsignificant()  && _displayBalance < 0)
            {
                var errorCause = $"{nameof(DisplayBalance)} = {_displayBalance} < 0.0";
                _commandFactory.Get<ReportBalanceDesyncExceptionCommand>().Execute(
                    _displayBalance.ToString(CultureInfo.InvariantCulture),
                    string.Empty,
                    string.Empty,
                    string.Empty);
                ThrowInDebug(errorCause);
            }
        }

        /// <summary>
        /// IsEqual compares the stored display with real − delta; used by the silent setters, which
        /// change real without touching display.
        /// </summary>
        private void AssertBalanceComponentsEquality()
        {
            var shouldBeDisplayBalance = _realBalance - _delta;
            if (!shouldBeDisplayBalance.IsEqual(_displayBalance))
            {
                var errorCause = $"{nameof(DisplayBalance)} = {_displayBalance} but should be {shouldBeDisplayBalance}";
                _commandFactory.Get<ReportBalanceDesyncExceptionCommand>().Execute(
                    _displayBalance.ToString(CultureInfo.InvariantCulture),
                    string.Empty,
                    string.Empty,
                    string.Empty);
                ThrowInDebug(errorCause);
            }
        }

        /// <summary>
        /// Reads ReservedDelta, so each log line sums the reservations again.
        /// </summary>
        private string PrintState()
        {
            return $"Delta = {_delta:F2}, RealBalance = {_realBalance:F2}, DisplayBalance = {_displayBalance:F2}, ReservedDelta = {ReservedDelta:F2}";
        }

        /// <summary>
        /// Lists key:value pairs, each followed by ", "; with no reservations the text is "No
        /// reserved balance".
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

        /// <summary>
        /// ConditionalAttribute removes calls outside DEBUG builds. The method logs and breaks into
        /// an attached debugger but does not throw.
        /// </summary>
        [Conditional("DEBUG")]
        private void ThrowInDebug(string error)
        {
            Log.Error(error);

            if (Debugger.IsAttached)
            {
                Debugger.Break();
            }
        }

        [Conditional("DEV_BUILD")]
        private void OnUpdated()
        {
            Updated();
        }
    }
}
