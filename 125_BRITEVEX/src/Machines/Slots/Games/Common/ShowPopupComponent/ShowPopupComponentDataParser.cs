/*
 * Turns a feature data dictionary into the event id and the popup command builder that
 * ShowPopupComponent registers. Without a popupType key, the default jackpot win builder is used.
 * With one, the type and path together choose the builder.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.JackpotPickBonusGamePopups;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent
{
    public static class ShowPopupComponentDataParser
    {
        #region Constants

        private const string EventIdKey = "eventId";

        #endregion Constants

        #region Public methods

        public static string GetEventId(Dictionary<string, object> data)
        {
            // A missing eventId key falls back to ReelsJackpotShowPopupEvent; a present value of
            // any type is turned into text with ToString.
            var eventIdObject = data.TryGetValue(EventIdKey, out var value) ? value : "ReelsJackpotShowPopupEvent";
            return eventIdObject.ToString();
        }

        public static IShowPopupCommandBuilder GetBuilder(Dictionary<string, object> data)
        {
            if (data.ContainsKey("popupType"))
            {
                string popupType = Convert.ToString(data["popupType"]);
                // The indexer throws KeyNotFoundException if popupType is given without popupPath.
                string popupPath = Convert.ToString(data["popupPath"]);

                return CreateSpecificBuilder(popupType, popupPath);
            }

            return CreateSpecificBuilder(string.Empty, string.Empty);
        }

        private static IShowPopupCommandBuilder CreateSpecificBuilder(string popupType, string popupPath)
        {
            // Only this exact, case-sensitive type gives a customizable builder; any other text,
            // including an empty string, falls through to the default.
            if (popupType == "DoubleComedyJackpot")
            {
                return new CustomizablePopupCommandBuilder<SimpleFloatingPopup>(
                    popupPath, 
                    new JackpotPickBonusPopupsInitializeCommand<SimpleFloatingPopup>());
            }

            // The popup path is not used on this branch.
            return new JackpotShowWinPopupCommandBuilder(new SimpleCashRangeFormatContainer());
        }
        #endregion Public methods
    }
}
