/*
 * Supplies a fixed feature name plus update and state message names; the instance properties
 * return shared static strings, so every instance reports the same three values.
 */
using EventBus.Events;
using BRITEVEX.DashPoints.API;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DynamicAssets.API;
using Monosyne.Components;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Dashes.Bar
{
    public class DashBarDashesApiInfoProvider : IDashesApiInfoProvider
    {
        public static readonly string FeatureNameString = "dashes";
        public static readonly string UpdateMessageString = "dash-points-update";
        public static readonly string StateMessageString = "dash-points-state-v2";

        public string FeatureName => FeatureNameString;
        public string UpdateMessage => UpdateMessageString;
        public string StateMessage => StateMessageString;
    }
}
