/*
 * A status bar badge view that switches its promo node between the hidden, day, more-coins and
 * happy-hour states by posting events to its state machine, and sets its main and back text lines
 * directly. Callers use the IPiggyPromoView methods, which delegate to the PiggyPromo_ methods.
 * The text for the more-coins state arrives separately through SetMainText and SetBackText.
 * Disposing lets the owner react when the view is torn down.
 */
using System;
using ContentSystem.Scenes;
using Core.Ext;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PiggyBank.View.Promo
{
    [SceneResource("PiggyBank/StatusBar/Indication/scenePiggyPromo.object", ScreenConstructor.CONTROL, SceneVersion.V3)]
    public class PiggyPromoView 
        : UIControlV3, IPiggyPromoView, IPresenterView
    {
        public ControlNode        _piggyPromo;
        public BitmapTextNode     _txtPiggyBack;
        public BitmapTextNode     _txtPiggyMain;

        /// <summary>
        /// Starts with an empty handler so the Invoke in Dispose needs no null check.
        /// </summary>
        public event Action Disposing = () => { };
        
        public PiggyPromoView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            
        }

        public void ShowPiggyDayBadge()
        {
            PiggyPromo_PiggySeedShow();
        }

        public void HidePiggyBadge()
        {
            PiggyPromo_Hide();
        }

        public void UpdatePiggyBadgeMoreCoinsPercentage(double percent)
        {
            // Only switches the state; the percentage text is written by the presenter through
            // SetMainText and SetBackText.
            PiggyPromo_PiggyMoreCoinsShow();
        }

        public void ShowPiggyHappyHourBadge()
        {
            PiggyPromo_PiggyHappyHourShow();
        }

        public void SetMainText(string txt)
        {
            _txtPiggyMain.TextLineRenderer.Text = txt;
        }

        public void SetBackText(string txt)
        {
            _txtPiggyBack.TextLineRenderer.Text = txt;
        }

        protected override void Dispose(bool disposing)
        {
            // Subscribers are told only on explicit disposal, and before base.Dispose runs, so the
            // view's nodes are still reachable while they run.
            if (disposing)
            {
                Disposing.Invoke();
            }
            base.Dispose(disposing);
        }

        public void PiggyPromo_Hide()
        {
            _piggyPromo.PostStateMachineEvent("Hide");
        }

        public void PiggyPromo_PiggySeedShow()
        {
            _piggyPromo.PostStateMachineEvent("PiggySeedShow");
        }

        public void PiggyPromo_PiggyMoreCoinsShow()
        {
            _piggyPromo.PostStateMachineEvent("PiggyMoreCoinsShow");
        }

        public void PiggyPromo_PiggyHappyHourShow()
        {
            _piggyPromo.PostStateMachineEvent("PiggyHappyHourShow");
        }

        protected override void InitializeComponents()
        {
            _piggyPromo = _sceneObject.FindById<ControlNode>("PiggyPromo");
            // Both text nodes are children of the promo node, which is why that node is looked up
            // first.
            _txtPiggyBack = _piggyPromo.FindById<BitmapTextNode>("txtPiggyBack");
            _txtPiggyMain = _piggyPromo.FindById<BitmapTextNode>("txtPiggyMain");
            base.InitializeComponents();
        }
    }
}
