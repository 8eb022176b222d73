using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.PersonalJackpots.API.Events;
using BRITEVEX.PersonalJackpots.Model;
using System;
using System.Threading.Tasks;

namespace BRITEVEX.PersonalJackpots.Service
{
    /// <summary>
    /// Personal jackpot state and update subscriptions.
    /// </summary>
    public interface IPersonalJackpotsService : IDisposable
    {
        /// <summary>
        /// Triggered when personal jackpot prizes are updated through the personal jackpot state API request
        /// </summary>
        event Action<PersonalJackpotsPrizePoolsDto> UpdatePersonalJackpotsAction;

        /// <summary>
        /// Builds the model from the given data.
        /// </summary>
        Task<PersonalJackpotsModel> GetPersonalJackpotsModel(PersonalJackpotsData data);

        /// <summary>
        /// Keys let subscribers be added and removed.
        /// </summary>
        void AddSubscriberForUpdatePersonalJackpotsMessages(string key);
        void RemoveSubscriberByKey(string key);
    }

}
