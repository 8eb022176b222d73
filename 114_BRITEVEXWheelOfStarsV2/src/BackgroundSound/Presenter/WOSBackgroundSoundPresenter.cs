/*
 * Binds a background sound node to its owner view for the presenter's lifetime. Initializing
 * attaches the node's scene form to the view and starts playback. Disposing stops playback and
 * then detaches the node, reversing that order.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.BackgroundSound.View;
using BRITEVEX.WheelOfStarsV2.Common.View;

namespace BRITEVEX.WheelOfStarsV2.BackgroundSound.Presenter
{
    internal class WOSBackgroundSoundPresenter : PresenterBase
    {
        private readonly IWOSBackgroundSoundOwnerView _backgroundSoundOwnerView;
        private readonly IWOSBackgroundSoundNode _backgroundSoundNode;

        public WOSBackgroundSoundPresenter(IWOSBackgroundSoundOwnerView backgroundSoundOwnerView, IWOSBackgroundSoundNode backgroundSoundNode)
        {
            _backgroundSoundOwnerView = backgroundSoundOwnerView;
            _backgroundSoundNode = backgroundSoundNode;
        }

        protected override Task OnInitialize()
        {
            var abstractNode = _backgroundSoundNode.ToAbstractNode();
            _backgroundSoundOwnerView.AttachSoundNode(abstractNode);
            
	        _backgroundSoundNode.PlaySound();

            // Nothing is awaited here, so an already completed task is returned.
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
	        // Playback is stopped before the node is detached, which mirrors initialization.
	        _backgroundSoundNode.StopSound();
	        var abstractNode = _backgroundSoundNode.ToAbstractNode();
	        _backgroundSoundOwnerView.DetachSoundNode(abstractNode);
        }
    }
}
