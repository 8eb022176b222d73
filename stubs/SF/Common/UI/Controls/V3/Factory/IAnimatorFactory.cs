// Stand-in for the framework's value animator factory (SF.Common.UI.Controls.V3.Factory.IAnimatorFactory): an animator
// on a frame pulse.
using Monosyne;
using Monosyne.Ext.Utils;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IAnimatorFactory
    {
        IAnimator Create(IFramePulse framePulse);
    }
}
