/*
 * Declares a bank service that exposes its model, an async refresh and an update event.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.Dashes.Bank.Model;

namespace BRITEVEX.Dashes.Bank.Service
{
    public interface IDashesBankService
    {
        event Action BankModelUpdated;
        DashesBankModel DashesBankModel { get; }
        Task<DashesBankModel> RefreshBankModel();
    }
}
