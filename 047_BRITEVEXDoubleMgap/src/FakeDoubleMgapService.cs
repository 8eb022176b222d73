/*
 * Stands in for the after-purchase double mini-game service by returning fixed values instead of
 * contacting anything. Construction starts a delayed task that raises PlayAvailable once, about
 * six seconds later, through the thread environment. Each Spin call waits one second, appends a
 * multiplier to a shared list and returns a canned spin result. PreviousMultipliers and IsLastSpin
 * are read from that same list.
 */
namespace BRITEVEX.DoubleMgap
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using Monosyne.Threading;

    using Service;

    using Model;
    using Model.ViewModel;
    public class FakeDoubleMgapService : IDoubleMiniGameAfterPurchaseService
    {
        private readonly IThreadEnvironment _threadEnvironment;
        private readonly List<double> _previousMultipliers = new List<double>();
        private double _lastPurchaseAmount;

        public void Dispose()
        {
        }

        /// <summary>
        /// Both events start with an empty handler, so Invoke can be called when no subscribers are
        /// attached.
        /// </summary>
        public event Action PlayAvailable = () => {};
        public event Action PurchaseAvailable = () => { };

        public FakeDoubleMgapService(IThreadEnvironment threadEnvironment)
        {
            _threadEnvironment = threadEnvironment;
            // The async void call returns at once, so handlers attached within roughly six seconds
            // of construction will still receive PlayAvailable.
            SubscribeForMessages(CancellationToken.None);
        }

        public async void SubscribeForMessages(CancellationToken cancellationToken)
        {
            await Task.Delay(TimeSpan.FromSeconds(6));
            _threadEnvironment.MarshalAsync(() =>
            {
                PlayAvailable.Invoke();
            });
        }

        public Task<bool> GetState()
        {
            return Task.FromResult(true);
        }

        public void Reset()
        {
        }

        public Task<DoubleGetMultipliersResult> GetMultipliers()
        {
            // A new ten-element double array holds only zeros, so this result does not match the
            // Multipliers property.
            return Task.FromResult(new DoubleGetMultipliersResult() {multipliers = new double[10]});
        }

        public double LastPurchaseAmount => 100000;
        public double[] Multipliers => new double[]{1,1,1,1,1,2,20,50,100};
        public double[] PreviousMultipliers => _previousMultipliers.ToArray();
        public DoubleWinViewModel DoubleWinData => new DoubleWinViewModel(100000, 20, 0, 100, 100, string.Empty);

        /// <summary>
        /// For example, the first Spin adds 20 and the second adds 2, giving a count of 2 and
        /// making this true.
        /// </summary>
        public bool IsLastSpin => _previousMultipliers.Count >= 2;

        public void SubscribeForMessages()
        {
        }

        public async Task<DoubleSpinViewModel> Spin()
        {
            await Task.Delay(TimeSpan.FromSeconds(1));
            // Only the very first spin yields 20, and every later spin yields 2.
            if (_previousMultipliers.Count == 0)
            {
                _previousMultipliers.Add(20);
                var comboss = new[]{new[] {3, 6, 1}, new[] {3, 5, 1}, new[] {3, 5, 1}};
                return new DoubleSpinViewModel(20, comboss);
            }
            _previousMultipliers.Add(2);
            var combo = new[]{new[] {3, 1, 1}, new[] {3, 1, 1}, new[] {3, 1, 1}};
            return new DoubleSpinViewModel(2, combo);
        }

        public Task<bool> Cancel()
        {
            return Task.FromResult(true);
        }

        public double SourceTransactionTicket => 0;

        public long SourcePageAttributeId => 0;
    }
}
