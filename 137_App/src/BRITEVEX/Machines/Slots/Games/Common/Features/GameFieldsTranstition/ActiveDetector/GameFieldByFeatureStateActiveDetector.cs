// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector.GameFieldByFeatureStateActiveDetector
// is used here but not held by this program. The game fields of the free spins are the GAME_FIELDS value of the response's
// GAME_FIELDS_FEATURE state (as 447's and 503's free-spin animations read them); outside free spins, or without that state, field 0 plays.
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.GameFieldsTranstition.ActiveDetector
{
    public class GameFieldByFeatureStateActiveDetector : IActivityDetector
    {
        private const int RegularGameFieldId = 0;

        public virtual bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            IsActive(gameFieldIndex, spinResponseEx, spinResponseEx.Spin.WasFreeSpin);

        public virtual bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx) =>
            IsActive(gameFieldIndex, spinResponseEx, spinResponseEx.Spin.NextSpinWillBeFreeSpin);

        private static bool IsActive(int gameFieldIndex, SpinResponseEx spinResponseEx, bool inFreeSpins)
        {
            var fields = inFreeSpins ? GetFreeSpinGameFields(spinResponseEx) : null;
            return fields == null ? gameFieldIndex == RegularGameFieldId : fields.Contains(gameFieldIndex);
        }

        private static int[] GetFreeSpinGameFields(SpinResponseEx spinResponseEx)
        {
            var value = spinResponseEx.GetFeatureState("GAME_FIELDS_FEATURE")?.Values?.FirstOrDefault(c => c.name == "GAME_FIELDS")?.value;
            if (value == null)
                return null;
            var array = value as JArray ?? JArray.FromObject(value);
            return array.Select(x => x.Value<int>()).ToArray();
        }
    }
}
