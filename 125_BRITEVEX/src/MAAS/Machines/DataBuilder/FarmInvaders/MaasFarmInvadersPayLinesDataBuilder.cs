/*
 * Builds a message with the number of enabled pay lines, taken from the response's feature
 * triggers. GetPayLines returns the first value of the first trigger left after three filters when
 * that value is a boxed int. In every other case, including a null response, it falls back to 50.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common.Sfs.Responses.Data;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;


namespace BRITEVEX.MAAS.Machines.DataBuilder.FarmInvaders
{
    public class MaasFarmInvadersPayLinesDataBuilder : IArtBuilder
    {
        /// <summary>
        /// This value is used for a null response, no matching trigger, an empty Values array, or a
        /// first value that is not an int.
        /// </summary>
        private const int DefaultPayLinesValue = 50;

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return new Message(new Dictionary<string, object>()
            {
                { "winLinesValue", GetPayLines(response) },
            });
        }

        public int GetPayLines(SpinResponseEx responseEx)
        {
            if (responseEx == null)
            {
                return DefaultPayLinesValue;
            }

            // Enumeration is deferred: the three filters run when Any is called and again when
            // First is called.
            IEnumerable<NreFeaturesTrigger> triggers = responseEx
                .FeaturesTrigger
                .ByWinType(FeaturesType.SET_ENABLED_PAY_LINES)
                .ByTriggerType(NreTargetType.USER.ToString())
                .ByTargetType(FeaturesType.DATA_RECEIVED.ToString());

            if (triggers.Any())
            {
                NreFeaturesTrigger trigger = triggers.First();
                // Values is read as object[]. With Values {25} the result is 25; with {} or {25L}
                // it is 50, because a boxed long does not match the int pattern.
                if (((object[])trigger.Values).Length > 0)
                {
                    object value = ((object[])trigger.Values)[0];
                    if (value is int)
                    {
                        return (int)value;
                    }
                }
            }

            return DefaultPayLinesValue;
        }
    }
}
