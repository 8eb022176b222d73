// Stand-in for the Monosyne engine's disposable action as the scene extensions' callers see it (125's jackpot info
// showing behaviour imports Monosyne.Ext.Scene, not Monosyne.MVC): Monosyne.MVC.DisposableSource under this namespace.
using System;

namespace Monosyne.Ext.Scene
{
    public class DisposableSource : Monosyne.MVC.DisposableSource
    {
        public DisposableSource(Action action) : base(action)
        {
        }
    }
}
