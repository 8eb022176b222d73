// Stand-in for the rewards (loyalty) program's services (BRITEVEX.Trs.API.Contracts.Service: ITrsService,
// ILoyaltyService): the program is not in the tree; it is off and the player has no status until the program is
// initialised with the player's status (Initialize), which raises the services' events as the program's do.
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Trs.API.Contracts.Service
{
    public class TrsStandIn : ITrsService, ILoyaltyService
    {
        public event Action OneRewardInitialized = () => { };

        public event Action OneRewardMaintenanceStatusChanged = () => { };

        public event Action Updated = () => { };

        public bool Enabled { get; private set; }

        public bool Initialized { get; private set; }

        public bool IsMaintenance { get; private set; }

        public LoyaltyStatus SocialStatus { get; private set; }

        public string GetTierName(int tier) => ((LoyaltyStatus)tier).ToString();

        /// <summary>None read: the OneReward data is not kept here.</summary>
        public System.Collections.Generic.Dictionary<LoyaltyStatus, double> MegaBonusTrsPercents { get; } = new System.Collections.Generic.Dictionary<LoyaltyStatus, double>();

        /// <summary>The program starts (enabled or not) with the player's status.</summary>
        public void Initialize(bool enabled, LoyaltyStatus status)
        {
            Enabled = enabled;
            Initialized = true;
            SocialStatus = status;
            OneRewardInitialized();
            Updated();
        }

        /// <summary>The program is not in the tree: the status stays as it was initialised; those who listen hear it again.</summary>
        public void UpdateLoyaltyStatus()
        {
            if (Initialized)
                Updated();
        }

        /// <summary>As UpdateLoyaltyStatus: the status stays as it was initialised; those who listen hear it again.</summary>
        public Task Update(bool forceUpdate)
        {
            UpdateLoyaltyStatus();
            return Task.CompletedTask;
        }

        /// <summary>The program is not in the tree: there is no OneReward data to read beyond what the SDK holds.</summary>
        public Task RetrieveOneRewardData() => Task.CompletedTask;

        /// <summary>The program goes into (or out of) maintenance.</summary>
        public void SetMaintenance(bool isMaintenance)
        {
            IsMaintenance = isMaintenance;
            OneRewardMaintenanceStatusChanged();
        }
    }

    public class TrsStandInModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TrsStandIn>().AsSelf().As<ITrsService>().As<ILoyaltyService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
