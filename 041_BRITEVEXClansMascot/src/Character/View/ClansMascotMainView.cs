/*
 * Provides the main nested mascot screen. It finds a set of holder containers and widgets inside
 * the mainView control and exposes them through read-only properties, so other views can be placed
 * into them. Two paired state methods switch both the background control and the main view between
 * a simple layout and an items layout by posting named state machine events. Every lookup except
 * mainView itself searches within mainView, and all of them run before the base initialization.
 */
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/Main/sceneMain@.object", screenConstructor: ScreenConstructor.NESTED, SceneVersion.V1)]
    public class ClansMascotMainView: UIControlV3, IClansMascotMainView
    {
        public ControlNode _mainView;

        public ControlNode _mascotBg;

        public ContainerNode _mascotCharacterHolder;

        public WidgetNode _maskotWidget;

        public ContainerNode _mascotIntroHolder;

        public ContainerNode _mascotProgressHolder;

        public ContainerNode _bubbleMessageHolder;

        public ContainerNode _mascotTimerHolder;

        public WidgetNode _itemHolder;

        public ClansMascotMainView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        /// <summary>
        /// The view returns itself as the scene node, so whatever adds MainScene to a parent adds
        /// this whole control.
        /// </summary>
        public AbstractNode MainScene => this;

        public ContainerNode MascotTimerHolder => _mascotTimerHolder;

        public ContainerNode MascotProgressHolder => _mascotProgressHolder;

        public ContainerNode MascotIntroHolder => _mascotIntroHolder;

        public ContainerNode MascotCharacterHolder => _mascotCharacterHolder;

        public WidgetNode MascotItemsListHolder => _itemHolder;

        public ContainerNode SpeechBalloonHolder => _bubbleMessageHolder;

        /// <summary>
        /// Maps to the widget found under the id maskotWidget.
        /// </summary>
        public WidgetNode MascotTouchArea => _maskotWidget;

        /// <summary>
        /// The background and the main view are both reset to the simple state.
        /// </summary>
        public void SetDefaultViewState()
        {
            MascotBg_MascotBgSimple();
            MainView_MascotSimple();
        }
        
        /// <summary>
        /// Counterpart of SetDefaultViewState: it posts the with-item background event and then the
        /// with-items main view event, so both controls end up in the items layout together.
        /// </summary>
        public void SetItemsPageViewState()
        {
            MascotBg_MascotBgWithItem();
            MainView_MascotWithItems();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The individual transitions are public too, so a caller can move the main view without
        /// changing the background; the paired methods above keep the two in step.
        /// </summary>
        public void MainView_MascotSimple()
        {
            _mainView.PostStateMachineEvent("mascotSimple");
        }

        public void MainView_MascotWithItems()
        {
            _mainView.PostStateMachineEvent("mascotWithItems");
        }

        public void MascotBg_MascotBgSimple()
        {
            _mascotBg.PostStateMachineEvent("mascotBgSimple");
        }

        public void MascotBg_MascotBgWithItem()
        {
            _mascotBg.PostStateMachineEvent("mascotBgWithItem");
        }


        protected override void InitializeComponents()
        {
            // mainView has to be resolved first because every following lookup searches beneath
            // it; moving a later line above this one would call FindById on a null field.
            _mainView = _sceneObject.FindById<ControlNode>("mainView");
            _mascotBg = _mainView.FindById<ControlNode>("mascotBg");
            _mascotCharacterHolder = _mainView.FindById<ContainerNode>("mascotCharacterHolder");
            _maskotWidget = _mainView.FindById<WidgetNode>("maskotWidget");
            _mascotIntroHolder = _mainView.FindById<ContainerNode>("mascotIntroHolder");
            _mascotProgressHolder = _mainView.FindById<ContainerNode>("mascotProgressHolder");
            _bubbleMessageHolder = _mainView.FindById<ContainerNode>("bubbleMessageHolder");
            _mascotTimerHolder = _mainView.FindById<ContainerNode>("mascotTimerHolder");
            _itemHolder = _mainView.FindById<WidgetNode>("itemHolder");
            base.InitializeComponents();
        }
    }
}
