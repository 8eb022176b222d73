// Stand-in for the framework's value animator factory (SF.Common.UI.Controls.V3.Factory.AnimatorFactory): the engine's
// animator on the given frame pulse.
using Monosyne;
using Monosyne.Ext.Utils;

namespace SF.Common.UI.Controls.V3.Factory
{
    public class AnimatorFactory : IAnimatorFactory
    {
        public IAnimator Create(IFramePulse framePulse) => new Animator(framePulse);
    }
}
