/*
 * Switches a deluxe purchase popup to a segment-specific look. The inner circle feature is checked
 * first and wins over the VIP feature. With neither feature enabled, the popup is left unchanged.
 */
using BRITEVEX.Pachinko.View.Popups;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Pachinko.Command
{
    public class PachinkoMakePurchasePopupLookLikePrasCommand
    {
        private readonly IFeatureProvider _featureProvider;
        
        public PachinkoMakePurchasePopupLookLikePrasCommand(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public void Execute(PachinkoBuyDeluxePopupBase popup, int balls)
        {
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.IsPachinkoInnerCirclePlayer))
            {
                popup.SetInnerCirclePrasUI(balls);
            }
            else if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.IsPachinkoVipPlayer))
            {
                popup.SetPrasUI(balls);
            }
        }
    }
}
