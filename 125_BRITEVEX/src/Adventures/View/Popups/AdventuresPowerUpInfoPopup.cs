/*
 * Shows a small power-up info popup with a duration text. The popup closes with Unit.Nothing on a
 * tap on either its close or OK button, or on the back button. WithDuration returns the popup
 * itself, so it can be chained after construction. The touch handlers are removed again in
 * Dispose.
 */
namespace BRITEVEX.Adventures.View.Popups
{
    using System;
    using SF.Common.UI;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Renderers;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;

    [SceneResource("Adventures/Map/sceneInfoPopup.object")]
    public class AdventuresPowerUpInfoPopup : PopupV3<Unit>
    {
        public BitmapTextNode _amountTimerTxt;
        public ButtonNode _btnClose;
        public ButtonNode _btnOk;

        public AdventuresPowerUpInfoPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _btnClose.TouchEvent += FilterTapAndClose;
            _btnOk.TouchEvent += FilterTapAndClose;
        }

        public AdventuresPowerUpInfoPopup WithDuration(int durationSec)
        {
            // Only the minutes part of the time span is shown, so 90 seconds shows "1" and 3900
            // seconds (1 h 5 min) shows "5".
            _amountTimerTxt.TextLineRenderer.Text = TimeSpan.FromSeconds(durationSec).Minutes.ToString();

            return this;
        }

        /// <summary>
        /// Both buttons share this handler, and only TapEvent touches close the popup; other touch
        /// events are ignored.
        /// </summary>
        private void FilterTapAndClose(WidgetNode node, AbstractTouchEvent e) => e.FilterEvent<TapEvent>(() => DoClose(Unit.Nothing));

        protected override void OnBackButton() => DoClose(Unit.Nothing);

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The same delegate subscribed in the constructor is removed here, and only when
                // disposing is true.
                _btnClose.TouchEvent -= FilterTapAndClose;
                _btnOk.TouchEvent -= FilterTapAndClose;
            }

            base.Dispose(disposing);
        }
        public void BtnClose_NoSoundHover()
        {
            _btnClose.PostStateMachineEvent("noSoundHover");
        }
        public void BtnClose_YesSoundHover()
        {
            _btnClose.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnClose_Up()
        {
            _btnClose.PostStateMachineEvent("up");
        }
        public void BtnOk_NoSoundHover()
        {
            _btnOk.PostStateMachineEvent("noSoundHover");
        }
        public void BtnOk_YesSoundHover()
        {
            _btnOk.PostStateMachineEvent("yesSoundHover");
        }
        public void BtnOk_Up()
        {
            _btnOk.PostStateMachineEvent("up");
        }
        protected override void InitializeComponents()
        {
            // Each node is found by id directly on the scene object before the base initialisation
            // runs.
            _amountTimerTxt = _sceneObject.FindById<BitmapTextNode>("AmountTimerTxt");
            _btnClose = _sceneObject.FindById<ButtonNode>("BtnClose");
            _btnOk = _sceneObject.FindById<ButtonNode>("BtnOk");
            base.InitializeComponents();
        }
    }
}
