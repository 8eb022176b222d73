// Stand-in for the framework's fade layer factory (SF.Common.UI.Controls.V3.Factory.IFadeNodeFactory): a new dimming
// layer of the given fade.
using Monosyne.Ext.Scene;

namespace SF.Common.UI.Controls.V3.Factory
{
    public interface IFadeNodeFactory
    {
        FadeNode Create(float fade);
    }
}
