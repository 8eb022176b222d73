// A progress map's rules screen, shown in the holder the map gives: its pages are set up when it is shown
// (InitializePages), and its close button ("btn_close") raises ClosePopup. Touches on its area are raised as TouchEvent.
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.ProgressMap.UI
{
    public class MapRulesBase : UIControlV3
    {
        private bool _pagesInitialized;

        public MapRulesBase(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        public event Action ClosePopup;

        /// <summary>The area that takes the player's touches, and the touches it takes.</summary>
        public Monosyne.Rectangle TouchableArea;

        public event Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> TouchEvent;

        public void ShowPopup()
        {
            if (!_pagesInitialized)
            {
                _pagesInitialized = true;
                InitializePages();
                var close = _sceneObject?.BfSearch<ButtonNode>("btn_close");
                if (close != null)
                    close.Clicked += () => ClosePopup?.Invoke();
            }
            Visible = true;
        }

        protected virtual void InitializePages()
        {
        }
    }
}
