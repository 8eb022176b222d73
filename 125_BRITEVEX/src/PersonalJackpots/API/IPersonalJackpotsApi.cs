/*
 * Fetches personal jackpot state for a string key asynchronously.
 */
using BRITEVEX.PersonalJackpots.API.Data;
using System.Threading.Tasks;

namespace BRITEVEX.PersonalJackpots.API
{
    public interface IPersonalJackpotsApi
    {
        Task<PersonalJackpotsInfoDto> GetPersonalJackpotsStateByKey(string key);
    }
}
