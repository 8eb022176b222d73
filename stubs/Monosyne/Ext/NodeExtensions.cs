// Stand-in for the Monosyne engine's node helpers (Monosyne.Ext.NodeExtensions), which 130's OnBoardingSpinIntroView
// imports as a static class; none of its members is used there.
namespace Monosyne.Ext
{
    public static class NodeExtensions
    {
    }
}
