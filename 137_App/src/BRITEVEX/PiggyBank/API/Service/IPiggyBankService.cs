// The program's own contract: the player's piggy banks as the server last told them (125/PiggyBank's controllers and commands).
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PiggyBank.API.Model;
using SF.Common.UI;

namespace BRITEVEX.PiggyBank.API.Service
{
    public interface IPiggyBankService
    {
        /// <summary>The two piggies; null until the first refresh answered.</summary>
        TwoPiggiesModel Data { get; }

        bool IsPiggyBankFull { get; }

        bool IsPiggyBankPopupShown { get; }

        /// <summary>Raised with the new state when the main piggy fills up or is emptied.</summary>
        event Action<bool> FullStateChanged;

        /// <summary>Raised with the goal when the main piggy's balance reaches it.</summary>
        event Action<double> GoalReached;

        Task RefreshPiggyBank();

        void MarkPiggyBankPopupShown();

        /// <summary>The payment token of a piggy purchase; empty when the server gave none.</summary>
        Task<string> GetPiggyBankPaymentTokenWithRetry(IViewContext viewContext, CancellationToken cancellationToken);
    }
}
