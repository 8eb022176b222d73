/*
 * View that can attach and detach a background sound scene node.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.WheelOfStarsV2.Common.View
{
    public interface IWOSBackgroundSoundOwnerView
    {
        void AttachSoundNode(AbstractNode bgSoundNode);
        void DetachSoundNode(AbstractNode bgSoundNode);
    }
}
