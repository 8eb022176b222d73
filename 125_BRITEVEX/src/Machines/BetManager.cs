/*
 * Exposes the bet and line API of a machine, and each bet and line member forwards to a protected
 * IBetManagerAlgorithm held by this abstract base, so a derived manager decides the betting rules
 * by assigning that algorithm. The constructor also subscribes to the GetAvailableTotalBets
 * request on BRITEVEX.Machines, which is answered with the algorithm's current total-bet list.
 * Initialize, the bet setters and the change events all reach the same algorithm instance. Dispose
 * releases that algorithm together with the bus subscription.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EventBus;
using EventBus.Events.Data;
using Monosyne.Ext;
using SF.Common.Core;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.Machines.BetManagerTools;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines
{
    [SuppressMessage("ReSharper", "PublicConstructorInJavascriptClassWarning")]
    public abstract class BetManager : IBetManager, IDisposable
    {
        protected readonly IUserInfoProvider UserInfoProvider;
        protected readonly IEventBusService EventBusService;

        /// <summary>
        /// Nothing shown assigns this field, and CreateAlgorithm is empty in the base, so a derived
        /// class must set it before any forwarding member is called. Each of those members
        /// dereferences it without a null check, and only Dispose tolerates null.
        /// </summary>
        protected IBetManagerAlgorithm BetManagerAlgorithm;

        public int CurrentLines => BetManagerAlgorithm.CurrentLines;
        public int MaxLines => BetManagerAlgorithm.MaxLines;
        /// <summary>
        /// The accessors attach handlers to the algorithm instance that is current when
        /// subscribing, so replacing BetManagerAlgorithm afterwards leaves existing handlers on the
        /// old instance, and a later removal targets the new one.
        /// </summary>
        public event Action<int, bool> LinesChanged
        {
            add => BetManagerAlgorithm.LinesChanged += value;
            remove => BetManagerAlgorithm.LinesChanged -= value;
        }

        public double TotalBet => BetManagerAlgorithm.TotalBet;
        public double MaxTotalBet => BetManagerAlgorithm.MaxTotalBet;
        public double MinTotalBet => BetManagerAlgorithm.MinTotalBet;
        public event Action TotalBetChanged
        {
            add =>   BetManagerAlgorithm.TotalBetChanged += value;
            remove => BetManagerAlgorithm.TotalBetChanged -= value;
        }

        private IDisposable _subscription;

        protected BetManager(IUserInfoProvider userInfoProvider, IEventBusService eventBusService)
        {
            UserInfoProvider = userInfoProvider;
            EventBusService = eventBusService;

            // The subscription is made in the base constructor, before any derived constructor
            // runs, so a request that arrives before the algorithm is assigned reaches a null
            // BetManagerAlgorithm in OnTotalBetsRequested.
            SubscribeOnEventBus();
        }

        private void SubscribeOnEventBus()
        {
            _subscription = EventBusService.SubscribeRequest<UnitSerializable, AvailableTotalBetsDto>("BRITEVEX.Machines",
                "GetAvailableTotalBets",
                OnTotalBetsRequested);
        }

        /// <summary>
        /// Completes synchronously through Task.FromResult and ignores both the argument and the
        /// cancellation source. ToArray sends a copy of the current list, so the reply does not
        /// follow later bet changes.
        /// </summary>
        private System.Threading.Tasks.Task<AvailableTotalBetsDto> OnTotalBetsRequested(UnitSerializable arg, System.Threading.CancellationTokenSource token)
        {
            return System.Threading.Tasks.Task.FromResult(new AvailableTotalBetsDto { TotalBets = TotalBets.ToArray() });
        }

        /// <summary>
        /// Empty in the base, and the base constructor does not call it, so code that relies on an
        /// override must call it explicitly.
        /// </summary>
        public virtual void CreateAlgorithm()
        {
        }

        public void Initialize(StartGameResponseEx response, int gameId)
        {
            BetManagerAlgorithm.Initialize(response, gameId);
        }

        public Features SupportedFeatures
        {
            get => BetManagerAlgorithm.SupportedFeatures;
            set => BetManagerAlgorithm.SupportedFeatures = value;
        }


        public void IncreaseTotalBet()
        {
            BetManagerAlgorithm.IncreaseTotalBet();
        }

        public void DecreaseTotalBet()
        {
            BetManagerAlgorithm.DecreaseTotalBet();
        }

        public void SetMaxTotalBet(bool silent = false)
        {
            BetManagerAlgorithm.SetMaxTotalBet(silent);
        }

        public void SetTotalBet(double totalBet)
        {
            BetManagerAlgorithm.SetTotalBet(totalBet);
        }

        public System.Collections.Generic.IReadOnlyList<double> TotalBets => BetManagerAlgorithm.TotalBets;

        public void UpdateTotalBetToMax()
        {
            BetManagerAlgorithm.UpdateTotalBetToMax();
        }

        public void NotifyTotalBetChanged()
        {
            BetManagerAlgorithm.NotifyTotalBetChanged();
        }

        /// <summary>
        /// The reel mode (the engine of a multi-engine machine) the bet plays on; 0, the first engine, unless a machine
        /// sets it (Game520's fake reels read it).
        /// </summary>
        public int ReelModeId { get; set; }

        public void SetBetsFeaturesMode(BetsFeaturesMode mode)
        {
            BetManagerAlgorithm.SetBetsFeaturesMode(mode);
        }

        /// <summary>
        /// The null-conditional call lets a manager whose algorithm was never assigned still be
        /// disposed. The algorithm is released first, then the bus subscription.
        /// </summary>
        public virtual void Dispose()
        {
            BetManagerAlgorithm?.Dispose(); 
            _subscription.DisposeIfNotNull(); 
        }
    }
}
