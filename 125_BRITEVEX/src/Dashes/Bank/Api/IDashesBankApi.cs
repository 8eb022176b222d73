/*
 * Declares an async fetch of the dashes bank state DTO.
 */
using System.Threading.Tasks;
using SF.Common.API;
using BRITEVEX.Dashes.Bank.Model.Dto;

namespace BRITEVEX.Dashes.Bank.Api
{
    public interface IDashesBankApi
    {
        Task<DashesBankDto> GetBankState();
    }
}
