/*
 * Keeps the one bank scroll item presenter that callers register with SetView and drop with Clear.
 * It reports the item as available only when the DashBank feature is enabled and both the
 * presenter and its node exist.
 */
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Dashes.Bank.View.Scroll
{
    public class DashesBankViewProvider : IDashesBankViewProvider
    {
        private readonly IFeatureProvider _featureProvider;
        private DashesBankScrollItemPresenter _bankScrollView;

        public DashesBankViewProvider(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public void SetView(DashesBankScrollItemPresenter view)
        {
            _bankScrollView = view;
        }

        public bool IsScrollViewAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.DashBank)
                                             && _bankScrollView != null && _bankScrollView.Node != null;

        /// <summary>
        /// Returns the stored presenter even when IsScrollViewAvailable is false. It is null before
        /// SetView and after Clear.
        /// </summary>
        public IDashesBarItemView GetBankScrollView()
        {
            return _bankScrollView;
        }

        public void Clear()
        {
            _bankScrollView = null;
        }
    }
}
