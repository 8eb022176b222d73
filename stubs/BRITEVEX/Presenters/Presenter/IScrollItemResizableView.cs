// Stand-in for the framework's resizable scroll item view contract (BRITEVEX.Presenters.Presenter.IScrollItemResizableView):
// a presenter's view that is a scroll item: its views, a size change it reports to its table, and its disposal.
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Presenters.Presenter
{
    public interface IScrollItemResizableView : IPresenterView, IDisposable
    {
        IReadOnlyList<Monosyne.Components.GameComponent> Views { get; }

        void OnSizeChanged(object item, Size size);
    }
}
