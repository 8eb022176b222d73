// Written from the program's callers (125/LottoBonus, 047): a bonus bought with real money whose purchase is recovered
// later (after a restart or a lost answer) is handed to the handler its kind's screen added while it is open.
using System;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;

namespace BRITEVEX.Bonuses.API.Contracts
{
    public interface IBonusPurchaseRecoverService
    {
        void AddBonusHandler(BonusTypeId bonusType, Func<Task> handler);

        void RemoveBonusHandler(BonusTypeId bonusType);
    }
}
