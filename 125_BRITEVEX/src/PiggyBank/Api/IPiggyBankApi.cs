/*
 * Server API for the piggy bank. It extends the inherited service API with one asynchronous call
 * that returns the two-piggies response DTO.
 */
using BRITEVEX.PiggyBank.Api.Dto;
using BRITEVEX.PiggyBank.API.Api;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.Api
{
    /// <summary>
    /// PiggyBank Api
    /// </summary>
    public interface IPiggyBankApi : IPiggyBankServiceApi
    {
        Task<GetTwoPiggiesResponseDto> GetPiggyBank();
    }
}
