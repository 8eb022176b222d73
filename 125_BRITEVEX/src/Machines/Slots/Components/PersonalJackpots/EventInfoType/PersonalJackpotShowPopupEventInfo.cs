/*
 * Carries the data for showing a personal jackpot win popup.
 * PersonalJackpotShowPopupCommandBuilder reads it to choose the scene and the amount shown.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.PersonalJackpots.API;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots.EventInfoType
{
    public class PersonalJackpotShowPopupEventInfo : IShowPopupEventInfo, IEventData
    {
        /// <summary>
        /// Its game-specific jackpot id prefix is stripped when the scene name is built.
        /// </summary>
        public readonly string PersonalJackpotId;
        public readonly PersonalJackpotsType WonValue;
        /// <summary>
        /// Used as the key into the builder's per-game configuration.
        /// </summary>
        public readonly int GameId;
        public readonly object AdditionalData;

        public PersonalJackpotShowPopupEventInfo(string id, PersonalJackpotsType value, int gameId, object additionalData = null)
        {
            PersonalJackpotId = id;
            WonValue = value;
            GameId = gameId;
            AdditionalData = additionalData;
        }
    }
}
