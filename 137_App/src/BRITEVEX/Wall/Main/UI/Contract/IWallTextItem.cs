// A chat text bubble of the clan wall as its presenter sees it: its text, time, size and layout, and its scene's views.
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using Monosyne.Layouts.Elements;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Utilities;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallTextItem : IPresenterView, IWallDispatchTimeItem
    {
        WidgetNode BubbleWidget { get; }
        string DispatchTimeTxtDAgoText { get; }
        string DispatchTimeTxtYesterdayText { get; }
        int DrawOrder { get; set; }
        ElementInfo LayoutElementInfo { get; }
        string MessageText { get; set; }
        string MessageTime { get; set; }
        void SetSetMarkup(AbstractMarkupCreator value);
        Size ViewItemSize { get; set; }
        void SetMainLayoutBoundingRect(Rectangle value);
        IReadOnlyList<GameComponent> Views { get; }
        void Dispose();
    }
}
