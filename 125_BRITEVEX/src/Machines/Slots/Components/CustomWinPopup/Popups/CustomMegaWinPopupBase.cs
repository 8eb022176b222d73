/*
 * A mega-win popup scene resource that formats its amount text with a formatter supplied through
 * WithWinAmountFormatter. It falls back to a shared SimpleDigitRangeFormatter when no formatter is
 * set or null is passed.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Slots.Components.CustomWinPopup.Popups
{
    [Machines.UI.MachinesSceneResource]
    public class CustomMegaWinPopupBase : MegaWinPopupBase
    {
        /// <summary>
        /// Static, so one instance is shared by every popup that has no formatter of its own.
        /// </summary>
        private static readonly IValueFormatter DefaultWinAmountFormatter = new SimpleDigitRangeFormatter();
        private IValueFormatter _winAmountFormatter;

        public CustomMegaWinPopupBase(ContainerNode rootSceneObject, Navigator navigator, IHierarchicContentManager contentManager)
            : base(rootSceneObject, navigator, contentManager)
        {
        }

        protected override string GetWinAmountText(double value)
        {
            return (_winAmountFormatter ?? DefaultWinAmountFormatter).Format(value);
        }

        /// <summary>
        /// Passing null restores the default formatter; returns this so it can be chained at
        /// creation.
        /// </summary>
        public CustomMegaWinPopupBase WithWinAmountFormatter(IValueFormatter winAmountFormatter)
        {
            _winAmountFormatter = winAmountFormatter;
            return this;
        }
    }
}
