/*
 * Maps each CashbackType to its status item and pairs that map with a panel type. All lookups go
 * through GetByType, and the named properties are shortcuts for five of the types.
 */
using System.Collections.Generic;

namespace BRITEVEX.Cashback.API.Model
{
    public class CashbackStatusesModel
    {
        private readonly Dictionary<CashbackType, CashbackStatusItemModel> _allCashbacks;

        /// <summary>
        /// Empty has the Unknown panel type and an empty map, so every lookup on it returns the
        /// item placeholder.
        /// </summary>
        public static readonly CashbackStatusesModel Empty = new CashbackStatusesModel(CashbackPanelType.Unknown, 
                                                                                   new Dictionary<CashbackType, CashbackStatusItemModel>());

        public readonly CashbackPanelType PanelType;

        public CashbackStatusesModel(CashbackPanelType panelType, Dictionary<CashbackType, CashbackStatusItemModel> allCashBacks)
        {
            PanelType = panelType;
            // The dictionary is kept by reference, so later changes the caller makes to it show up
            // in these lookups.
            _allCashbacks = allCashBacks;
		}

        public CashbackStatusItemModel Regular => GetByType(CashbackType.RegularCashback);

        public CashbackStatusItemModel Payback => GetByType(CashbackType.Payback);

        public CashbackStatusItemModel GoldenBonus => GetByType(CashbackType.GoldenBonus);

        public CashbackStatusItemModel Leprechaun => GetByType(CashbackType.Leprechaun);

		public CashbackStatusItemModel Gorilla => GetByType(CashbackType.Gorilla);

		public CashbackStatusItemModel GetByType(CashbackType type)
        {
            // A missing key yields CashbackStatusItemModel.Empty rather than null; for example,
            // reading Gorilla on CashbackStatusesModel.Empty returns that placeholder.
            return _allCashbacks.TryGetValue(type, out CashbackStatusItemModel status) ? status 
                                                                                        : CashbackStatusItemModel.Empty;
        }
    }
}
