// Stand-in for the player's balance (BRITEVEX.Contracts.Balance.IBalanceProvider) while 125's UserScoreService, which
// provides it, is not in the build; that one takes precedence once it is registered. One balance per signed-in
// session: 0 until the program sets it, then what was set; a silent set also grows the part not yet shown (the
// delta), which DecreaseDelta shows.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Contracts.Balance
{
    public class BalanceProviderStandIn : IBalanceProvider
    {
        public IBalance Balance { get; } = new BalanceStandIn();

        private sealed class BalanceStandIn : IBalance
        {
            private double _realBalance;
            private double _delta;

            public double RealBalance
            {
                get { lock (this) return _realBalance; }
            }

            public void SetRealBalance(double realBalance)
            {
                lock (this)
                    _realBalance = realBalance;
            }

            public void IncreaseBalance(double coins)
            {
                lock (this)
                    _realBalance += coins;
            }

            public void SetRealBalanceSilent(double realBalance, double delta)
            {
                lock (this)
                {
                    _realBalance = realBalance;
                    _delta += delta;
                }
            }

            public void DecreaseDelta(double delta)
            {
                lock (this)
                    _delta -= delta;
            }

            public void SetRealBalanceSilent(double realBalance)
            {
                lock (this)
                    _realBalance = realBalance;
            }

            public void UpdateBalance()
            {
                lock (this)
                    _delta = 0;
            }
        }
    }

    public class BalanceProviderStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BalanceProviderStandIn>().As<IBalanceProvider>().InstancePerMatchingLifetimeScope("Authenticated").PreserveExistingDefaults();
            // The session's balance, as the parts take it directly.
            builder.Register(c => c.Resolve<IBalanceProvider>().Balance).As<IBalance>().InstancePerMatchingLifetimeScope("Authenticated").PreserveExistingDefaults();
        }
    }
}
