/*
 * Keeps a map from bet value to bet token, filled from the smart-bets service and read by value.
 * UpdateBetValues fetches a response and passes its data to SetData, which replaces the whole map.
 * GetBetValues and GetBetToken read that shared dictionary, so they return values only after a
 * successful update or a direct SetData call.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.MAAS.Machines.Bets.Model;
using BRITEVEX.MAAS.Machines.Bets.Service;

namespace BRITEVEX.MAAS.Machines.Bets
{
    public class BetTokens : IBetTokenStorage, IBetTokenProvider
    {
        private readonly ISmartBetsServiceApi _smartBetsServiceApi;
        private readonly IExecutionStrategies _executionStrategies;
        /// <summary>
        /// Keyed by the parsed bet amount, so a lookup needs the exact same double, such as a value
        /// returned by GetBetValues.
        /// </summary>
        private readonly Dictionary<double, string> data = new Dictionary<double, string>();

        public BetTokens(ISmartBetsServiceApi smartBetsServiceApi, IExecutionStrategies executionStrategies)
        {
            _smartBetsServiceApi = smartBetsServiceApi;
            _executionStrategies = executionStrategies;
        }

        public string GetBetToken(double betValue)
        {
            // The dictionary indexer throws KeyNotFoundException for a value that is not in the
            // last loaded map.
            return data[betValue];
        }

        public double[] GetBetValues()
        {
            // Values come out in dictionary enumeration order, which is not sorted.
            return data.Select(b => b.Key).ToArray();
        }

        public async Task UpdateBetValues()
        {
            // null is handed to ReturnOnRecoverableException as the fallback result; the null
            // checks below absorb it and leave the old map in place.
            var smartBetsServiceResponseModel = await Exec.AsyncBlock(_smartBetsServiceApi.GetUpdatedBets)
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, null))
                .Build();
            if (smartBetsServiceResponseModel?.data != null)
            {
                SetData(smartBetsServiceResponseModel.data);
            }
        }

        public void SetData(SmartBetsModel model)
        {
            // The old data is cleared only when a new bets map exists. Duplicate keys make Add
            // throw, and double.Parse uses the invariant culture.
            if (model?.bets != null)
            {
                data.Clear();
                foreach (var bet in model.bets)
                {
                    data.Add(double.Parse(bet.Key, CultureInfo.InvariantCulture), bet.Value);
                }
            }
        }
    }
}
