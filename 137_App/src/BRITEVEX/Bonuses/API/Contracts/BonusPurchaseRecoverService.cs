// Written from the program's callers (125/LottoBonus, 047): IBonusPurchaseRecoverService had no implementation. The
// session keeps the handler each open screen adds for its bonus kind, one a kind, until the screen removes it. No file
// in the tree recovers a bought bonus, so no handler is run here.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public class BonusPurchaseRecoverService : IBonusPurchaseRecoverService
    {
        private readonly Dictionary<BonusTypeId, Func<Task>> _handlers = new Dictionary<BonusTypeId, Func<Task>>();

        public void AddBonusHandler(BonusTypeId bonusType, Func<Task> handler)
        {
            _handlers[bonusType] = handler;
        }

        public void RemoveBonusHandler(BonusTypeId bonusType)
        {
            _handlers.Remove(bonusType);
        }
    }

    public class BonusPurchaseRecoverModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<BonusPurchaseRecoverService>().As<IBonusPurchaseRecoverService>().InstancePerMatchingLifetimeScope("Authenticated");
        }
    }
}
