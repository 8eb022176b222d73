/*
 * Holds the widget settings. Whether widget notifications are on is read once from the
 * InAppInboxPanelGreenDot segment into a readonly field, so it stays fixed for the instance's
 * lifetime. A static map links five button features to a left-side panel type.
 */
using System.Collections.Generic;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Widgets
{
    public class WidgetsSettings : IWidgetNotificationStatus
    {
        public bool AreNotificationsEnabled { get { return _areNotificationsEnabled; } }
        private readonly bool _areNotificationsEnabled;

        public WidgetsSettings(IFeatureProvider featureProvider)
        {
            _areNotificationsEnabled = featureProvider.IsSegmentIdEnabled(GameFeature.InAppInboxPanelGreenDot);
        }

        /// <summary>
        /// Each listed feature maps to exactly one panel type. A feature outside this map has no
        /// panel.
        /// </summary>
        private static readonly IDictionary<GameFeature, LeftPanelType> FeatureToPanelType = new Dictionary<GameFeature, LeftPanelType>
        {
            {GameFeature.InboxButton, LeftPanelType.Inbox},
            {GameFeature.ToastButton, LeftPanelType.Messenger},
            {GameFeature.CashbackBonusButton, LeftPanelType.Cashback},
            {GameFeature.ShoppingButton, LeftPanelType.Sales},
            {GameFeature.ShopButton, LeftPanelType.Shop},
        };

        /// <summary>
        /// An unmapped feature returns Undefined instead of throwing. For example, ShopButton gives
        /// Shop, while InAppWidgets gives Undefined.
        /// </summary>
        public static LeftPanelType GetPanelByFeature(GameFeature feature)
        {
            var type = LeftPanelType.Undefined;
            if (FeatureToPanelType.ContainsKey(feature))
            {
                type = FeatureToPanelType[feature];
            }
            return type;
        }
    }
}
