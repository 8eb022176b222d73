/*
 * Holds the read-only results of Civil3UiModelBuilder: one Civil3UiModel per screen with an
 * optional guard and a boat entry per group key, plus the per-boat state strings and flags.
 */
using System.Collections.Generic;

namespace BRITEVEX.Civil3Map.UI.Models
{
    public class Civil3UiModel
    {
        /// <summary>
        /// Null when no group of the map has a GUARD item.
        /// </summary>
        public readonly GuardUiModel Guard;
        /// <summary>
        /// The field is readonly, but the dictionary it points to can still be changed; its keys
        /// are the group keys 1 to 4 taken by the builder.
        /// </summary>
        public readonly Dictionary<int, MapItemsUiModel> Boats;
        public readonly bool CloseButtonEnabled;
        public readonly bool PerlChooseEnabled;
        public readonly bool SellEnabled;

        public Civil3UiModel(bool perlChooseEnabled, GuardUiModel guardUi, Dictionary<int, 
            MapItemsUiModel> boats, bool closeButtonEnabled, bool sellEnabled)
        {
            Guard = guardUi;
            Boats = boats;
            CloseButtonEnabled = closeButtonEnabled;
            PerlChooseEnabled = perlChooseEnabled;
            SellEnabled = sellEnabled;
        }
    }

    public class GuardUiModel
    {
        public readonly bool GuardShown;
        public readonly string GuardBoatState;
        public readonly bool GuardBoatDisabled;

        /// <summary>
        /// Arguments come in a different order from the fields: the disabled flag comes before the
        /// state string.
        /// </summary>
        public GuardUiModel(bool guardShown, bool guardBoatDisabled, string guardBoatState)
        {
            GuardShown = guardShown;
            GuardBoatState = guardBoatState;
            GuardBoatDisabled = guardBoatDisabled;
        }
    }
    
    public class MapItemsUiModel
    {
        public readonly string BoatStatus;
        public readonly bool BoatEnabled;
        public readonly string ContractState;
        public readonly int ContractsCount;
        public readonly bool RequiredSailEnabled;
        public readonly string SetSailState;

        /// <summary>
        /// The builder fills the three string fields with states such as up, dis, load or default.
        /// </summary>
        public MapItemsUiModel(string boatStatus, bool boatEnabled, string contractState, int contractsCount, bool requiredSailEnabled, string setSailState)
        {
            BoatStatus = boatStatus;
            BoatEnabled = boatEnabled;
            ContractState = contractState;
            ContractsCount = contractsCount;
            RequiredSailEnabled = requiredSailEnabled;
            SetSailState = setSailState;
        }
    }
}
