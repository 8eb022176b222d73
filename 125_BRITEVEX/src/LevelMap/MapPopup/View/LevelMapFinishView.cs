/*
 * Shows the popup for finishing the map through the "finishMap" state machine: a coins label, a
 * collect button and an anchor point. ShowFinishView posts the static "showStatic" state,
 * StartFinishViewAnimation posts "showAnim" and HideFinishView posts "hide". Collect clicks come
 * out as CollectClicked, and the scene's "animationFinished" event comes out as
 * HideFinishViewCompleted. _isShown is set on the first show and nothing here clears it.
 */
using Core.Machine;
using Monosyne.MVC;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelMap.MapPopup.Contract;
using System;
using Monosyne.Utils;

namespace BRITEVEX.LevelMap.MapPopup.View {
    [SceneResource("LevelMap/Popups/FinishMap/sceneFinishMap@.object", constructor: ScreenConstructor.OnDemand)]
    public class LevelMapFinishView : UIControlV3, ILevelMapFinishView {
        /// <summary>
        /// Set by ShowFinishView; HideFinishView does not reset it, so IsFinishViewShown stays true
        /// after the first show.
        /// </summary>
        private bool _isShown;

        public ControlNode _finishMap;
        public BitmapTextNode _txtHereAre;
        public BitmapTextNode _txtFuntastic;
        public ButtonNode _btnCollect;
        public ContainerNode _startPoint;
        public BitmapTextNode _txtBtn;

        public event Action Disposing = delegate {
        };

        public event Action CollectClicked = delegate {
        };

        public event Action HideFinishViewCompleted = delegate {
        };

        public LevelMapFinishView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
            _btnCollect.Clicked += OnCollectClicked;
            // The matching unsubscribe is registered as an owned disposable, so the click handler
            // is detached together with the view.
            AddOwnership(new DisposableSource(() => _btnCollect.Clicked -= OnCollectClicked));

            _finishMap.EventFilters.Add(new EventFilterByEventName("animationFinished", () => { HideFinishViewCompleted(); }));

            _isShown = false;
        }

        public bool IsFinishViewShown => _isShown;

        /// <summary>
        /// World position, not local, so it includes every parent transform of the start point.
        /// </summary>
        public Monosyne.Vector2D FinishCoinsRootPoint => _startPoint.TransformModel.WorldTransform.Position;

        /// <summary>
        /// The formatted amount goes into _txtHereAre; _txtFuntastic and _txtBtn are not written
        /// here.
        /// </summary>
        public void SetFinishCoinsValue(double coinsValue) {
            var displayedValue = coinsValue.ToCommaSeparatedStringWithFractional();
            _txtHereAre.TextRenderer.Text = displayedValue;
        }

        public void ShowFinishView() {
            _isShown = true;
            FinishMap_ShowStatic();
        }

        public void StartFinishViewAnimation() {
            FinishMap_ShowAnim();
        }

        public void HideFinishView() {
            FinishMap_Hide();
        }

        /// <summary>
        /// Disposing fires only on explicit disposal, before base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                Disposing();
            }
            base.Dispose(disposing);
        }

        public void FinishMap_Default() { _finishMap.PostStateMachineEvent("default"); }
        public void FinishMap_ShowStatic() { _finishMap.PostStateMachineEvent("showStatic"); }
        public void FinishMap_ShowAnim() { _finishMap.PostStateMachineEvent("showAnim"); }
        public void FinishMap_Hide() { _finishMap.PostStateMachineEvent("hide"); }

        public void BtnCollect_NoSoundHover() { _btnCollect.PostStateMachineEvent("noSoundHover"); }
        public void BtnCollect_YesSoundHover() { _btnCollect.PostStateMachineEvent("yesSoundHover"); }
        public void BtnCollect_Up() { _btnCollect.PostStateMachineEvent("up"); }

        protected override void InitializeComponents() {
            this._finishMap = this._sceneObject.FindById<ControlNode>("finishMap");
            // Text nodes and the button are looked up under finishMap, and txtBtn under the button
            // itself.
            this._txtHereAre = this._finishMap.FindById<BitmapTextNode>("txtHereAre");
            this._txtFuntastic = this._finishMap.FindById<BitmapTextNode>("txtFuntastic");
            this._btnCollect = this._finishMap.FindById<ButtonNode>("btnCollect");
            this._startPoint = this._finishMap.FindById<ContainerNode>("startPoint");
            this._txtBtn = this._btnCollect.FindById<BitmapTextNode>("txtBtn");
            base.InitializeComponents();
        }

        private void OnCollectClicked() {
            CollectClicked();
        }
    }
}
