// Stand-in for the framework's user bonus service contract (BRITEVEX.UserBonuses.API.IUserBonusService): the bonuses
// waiting for the signed-in player, refreshed from the server and collected there.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.UserBonuses.API
{
    public interface IUserBonusService
    {
        /// <summary>Raised when the list of bonuses changes (a refresh brings other bonuses, or one is collected).</summary>
        event Action OnBonusesChanged;

        /// <summary>The bonuses available to collect as they are (none whose collect is under way).</summary>
        IEnumerable<UserBonus> AvailableBonuses { get; }

        /// <summary>Whether a bonus of the kind waits for the player (none whose collect is under way).</summary>
        bool IsBonusAvailable(BonusTypeId bonusType);

        /// <summary>The bonuses of the kind waiting for the player (none whose collect is under way).</summary>
        IEnumerable<UserBonus> GetBonusesInfo(BonusTypeId bonusType);

        /// <summary>The waiting bonuses of that kind, as GetBonusesInfo (125's daily treats read their gifts so).</summary>
        IEnumerable<UserBonus> GetBonuses(BonusTypeId bonusType);

        /// <summary>The bonuses of any of the kinds waiting for the player (none whose collect is under way).</summary>
        IEnumerable<UserBonus> GetBonuses(BonusTypeId[] bonusTypes);

        /// <summary>Reads the player's bonuses from the server.</summary>
        Task Refresh();

        /// <summary>Collects the bonus at the server and gives what it granted; fails as the server call fails. silent: the
        /// caller shows the collect itself (125/ElevatorMiniGameAsSku); nothing here announces a collect either way.</summary>
        Task<CollectUserBonusResponse> Collect(string bonusId, BonusTypeId bonusType = BonusTypeId.Undefined, bool receivedFromNewBonusFrontend = false, bool addToSkuModel = false, bool silent = false);

        /// <summary>Collects the bonuses at the server one after another, with their own kinds; one answer a bonus collected.</summary>
        Task<CollectUserBonusResponse[]> BatchCollect(string[] bonusIds);

        /// <summary>Collects the bonus with its own kind.</summary>
        Task<CollectUserBonusResponse> CollectBonusAsync(string bonusId);

        /// <summary>Raised for each bonus that a refresh brings and that was not waiting before.</summary>
        event Action<UserBonus> BonusReady;

        /// <summary>The waiting bonus of the kind with the id, or null.</summary>
        UserBonus GetBonusInfo(BonusTypeId bonusType, string bonusId);

        /// <summary>Takes a collected bonus off the list.</summary>
        void RemoveBonus(BonusTypeId bonusType, string bonusId);
    }
}
