// Written from the program's callers: BRITEVEX.GameNRE.Model.JackpotModel, a spin response's jackpots (IJackpotModel). A jackpot is won
// when the response carries a JackpotWon trigger of the "JACKPOT" trigger type for its id (the shape 125's CoinsGrab builders read);
// the trigger's first value is its multiplier. The jackpots' setup comes from the start-game response's "JACKPOT" configs (given
// through Update). Assumed, since the program reads them nowhere: the config keys JACKPOT_TYPE (a JackpotType name, OnlyJackpot
// when absent) and PROGRESSIVE_ID (-1 when absent).
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Model.Interface;

namespace BRITEVEX.GameNRE.Model
{
    public class JackpotModel : IJackpotModel
    {
        private const string JackpotFeatureType = "JACKPOT";

        private readonly SpinResponseEx _response;
        private readonly Dictionary<int, StartGameConfig> _configs = new Dictionary<int, StartGameConfig>();

        public JackpotModel(SpinResponseEx response)
        {
            _response = response;
        }

        /// <summary>Takes the jackpots' setup from the start-game response's configs.</summary>
        public void Update(StartGameResponseEx startGameResponseEx)
        {
            if (startGameResponseEx?.Configs == null)
                return;
            foreach (var config in startGameResponseEx.Configs.Where(c => c != null && c.FeatureType == JackpotFeatureType))
                _configs[config.FeatureId] = config;
        }

        public JackpotTypeInfo GetJackpotType(int jackpotId)
        {
            var type = JackpotType.OnlyJackpot;
            var value = ConfigValue(jackpotId, "JACKPOT_TYPE");
            if (value != null)
                Enum.TryParse(value.ToString(), true, out type);
            return new JackpotTypeInfo(jackpotId, type);
        }

        public double GetJackpotMultiplier(int jackpotId)
        {
            var won = WonTrigger(jackpotId);
            return won?.Values != null && won.Values.Length > 0 ? Convert.ToDouble(won.Values[0]) : 0;
        }

        public int GetProgressiveByJackpot(int jackpotId)
        {
            var value = ConfigValue(jackpotId, "PROGRESSIVE_ID");
            return value != null ? Convert.ToInt32(value) : -1;
        }

        public bool IsAnyJackpotWon(int[] jackpotIds) => jackpotIds != null && jackpotIds.Any(IsJackpotWon);

        public bool IsJackpotWon(int jackpotId) => WonTrigger(jackpotId) != null;

        private NreFeaturesTrigger WonTrigger(int jackpotId) =>
            _response.FeaturesTrigger?.FirstOrDefault(trigger => trigger != null && trigger.WinType == FeaturesType.JackpotWon &&
                                                               trigger.TriggerType == JackpotFeatureType && trigger.TriggerId == jackpotId);

        private object ConfigValue(int jackpotId, string key)
        {
            StartGameConfig config;
            object value;
            return _configs.TryGetValue(jackpotId, out config) && config.Values != null && config.Values.TryGetValue(key, out value)
                ? value
                : null;
        }
    }
}
