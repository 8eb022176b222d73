using System;
using BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.Jackpot
{
    /// <summary>
    /// Personal jackpot popup info that also carries the won value as a double.
    /// </summary>
    public class GrandSumoPersonalJackpotShowPopupEventInfo : PersonalJackpotShowPopupEventInfo
    {
        public readonly GrandSumoPersonalJackpotType WonValueWithPrecision;

        public GrandSumoPersonalJackpotShowPopupEventInfo(string id, BRITEVEX.PersonalJackpots.API.PersonalJackpotsType value, GrandSumoPersonalJackpotType wonValueWithPrecision, int gameId, object additionalData = null)
            : base(id, value, gameId, additionalData)
        {
            WonValueWithPrecision = wonValueWithPrecision;
        }
    }

    public class GrandSumoPersonalJackpotType
    {
        private readonly double _value;

        public double Value => _value;

        public GrandSumoPersonalJackpotType(object value)
        {
            _value = Convert.ToDouble(value);
        }
    }
}
