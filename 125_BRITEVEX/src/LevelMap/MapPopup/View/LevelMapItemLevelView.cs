/*
 * Draws one level marker on the map through the "levelIndication" state machine. SetData stores
 * the model as ModelBase and, when SetStateAutomatically is set, goes straight to the idle pose.
 * PlayIdle, PlayAppearing and PlayHiding share one status mapping and differ only in the show,
 * idle or hide variant they post. Each one posts "default" first, then the variant, then sets
 * IsVisible whatever the status.
 */
using Core.Machine;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.LevelMap.MapPopup.Contract;
using ViewModel = BRITEVEX.LevelMap.MapPopup.ViewModel;
using XLog;

namespace BRITEVEX.LevelMap.MapPopup.View {
    [SceneResource("LevelMap/Popups/sceneLevelIndication@.object", constructor: ScreenConstructor.OnDemand)]
    public class LevelMapItemLevelView : LevelMapItemViewBase, ILevelMapLevelItemView {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapItemLevelView));

        public ControlNode _levelIndication;
        public ControlNode _circleIndication;

        public LevelMapItemLevelView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager) {
        }

        /// <summary>
        /// Width comes from the scene object's bounding rectangle, not from the model.
        /// </summary>
        public override int Width => _sceneObject.BoundingRect.Width;

        /// <summary>
        /// PlayAppearing and PlayHiding read ModelBase, so SetData must have stored a model before
        /// they are called.
        /// </summary>
        public override void SetData(ViewModel.LevelMapLevelItemViewModel model) {
            this.ModelBase = model;
            if (model.SetStateAutomatically) {
                PlayIdle();
            }
        }

        private void PlayIdle() {
            LevelIndication_Default();
            // Guarded labels are checked first in text order. For example, "collected" with
            // IsProgressLevel true goes to IdleReached and with false falls to IdlePassed.
            // "locked" always goes to IdleDisabled.
            switch (ModelBase.Status) {
                case "locked":
                    LevelIndication_IdleDisabled();
                    break;
                case "active" when ModelBase.IsProgressLevel:
                case "collected" when ModelBase.IsProgressLevel:
                    LevelIndication_IdleReached();
                    break;
                case "active":
                case "collected":
                    LevelIndication_IdlePassed();
                    break;
                default:
                    // An unknown status still leaves the marker in "default" and visible, because
                    // IsVisible is set after the switch.
                    Log.Error($"Level status \"{ModelBase.Status}\" is NOT SUPPORTED.");
                    break;
            }
            IsVisible = true;
        }

        public override void PlayAppearing() {
            LevelIndication_Default();
            // Same mapping as PlayIdle, using the show variants.
            switch (ModelBase.Status) {
                case "locked":
                    LevelIndication_ShowDisabled();
                    break;
                case "active" when ModelBase.IsProgressLevel:
                case "collected" when ModelBase.IsProgressLevel:
                    LevelIndication_ShowReached();
                    break;
                case "active":
                case "collected":
                    LevelIndication_ShowPassed();
                    break;
                default:
                    Log.Error($"Level status \"{ModelBase.Status}\" is NOT SUPPORTED.");
                    break;
            }
            IsVisible = true;
        }

        public override void PlayHiding() {
            LevelIndication_Default();
            // Same mapping, using the hide variants. IsVisible becomes false right away, even for
            // an unknown status.
            switch (ModelBase.Status) {
                case "locked":
                    LevelIndication_HideDisabled();
                    break;
                case "active" when ModelBase.IsProgressLevel:
                case "collected" when ModelBase.IsProgressLevel:
                    LevelIndication_HideReached();
                    break;
                case "active":
                case "collected":
                    LevelIndication_HidePassed();
                    break;
                default:
                    Log.Error($"Level status \"{ModelBase.Status}\" is NOT SUPPORTED.");
                    break;
            }
            IsVisible = false;
        }

        /// <summary>
        /// Each helper posts one fixed event name, and these names have to match the state ids in
        /// the scene resource.
        /// </summary>
        public void LevelIndication_Default() { _levelIndication.PostStateMachineEvent("default"); }
        public void LevelIndication_ShowDisabled() { _levelIndication.PostStateMachineEvent("showDisabled"); }
        public void LevelIndication_ShowPassed() { _levelIndication.PostStateMachineEvent("showPassed"); }
        public void LevelIndication_IdleDisabled() { _levelIndication.PostStateMachineEvent("idleDisabled"); }
        public void LevelIndication_IdlePassed() { _levelIndication.PostStateMachineEvent("idlePassed"); }
        public void LevelIndication_HideDisabled() { _levelIndication.PostStateMachineEvent("hideDisabled"); }
        public void LevelIndication_HidePassed() { _levelIndication.PostStateMachineEvent("hidePassed"); }
        public void LevelIndication_ShowReached() { _levelIndication.PostStateMachineEvent("showReached"); }
        public void LevelIndication_IdleReached() { _levelIndication.PostStateMachineEvent("idleReached"); }
        public void LevelIndication_HideReached() { _levelIndication.PostStateMachineEvent("hideReached"); }
        public void CircleIndication_Default() { _circleIndication.PostStateMachineEvent("default"); }
        public void CircleIndication_Show() { _circleIndication.PostStateMachineEvent("show"); }

        protected override void InitializeComponents() {
            this._levelIndication = this._sceneObject.FindById<ControlNode>("levelIndication");
            // circleIndication is looked up inside levelIndication, so that node has to exist
            // first.
            this._circleIndication = this._levelIndication.FindById<ControlNode>("circleIndication");
            base.InitializeComponents();
        }
    }
}
