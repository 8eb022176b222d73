/*
 * Builds a store navigation button from its scene resource and reports its clicks through
 * ButtonClicked. InitializeComponents looks up the button, the icon holder and four section
 * sprites. The constructor body then subscribes to the button's click and maps each section type
 * to its sprite, so these fields must already be assigned when that body runs. SetSectionType must
 * come before SetDefaultIconImage, because the sprite it shows is picked by the stored type.
 */
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.SlotoStore.ViewModel;
using System;
using System.Collections.Generic;

namespace BRITEVEX.SlotoStore.View
{
    [SceneResource("SlotoStore/Popup/NavigationBtn.object", ScreenConstructor.Modal)]
    public class SlotoStoreNavigationButton : UIControlV3, ISlotoStoreNavigationButton, IPresenterView
    {
        /// <summary>
        /// Formatting an enum gives its member name, so SetSectionType(SlotoStoreSectionType.Coins)
        /// sets Id to "NavigationBtn_Coins".
        /// </summary>
        public const string IdTemplate = "NavigationBtn_{0}";

        private SlotoStoreSectionType _type;

        public ButtonNode _btn;

        public ContainerNode _btnIconHolder;

        public SpriteNode _boosters;

        public SpriteNode _liveOffers;

        public SpriteNode _gems;

        public SpriteNode _coins;

        public ContainerNode IconContainer
        {
            get
            {
                return _btnIconHolder;
            }
        }

        /// <summary>
        /// This is filled once in the constructor; Dictionary.Add throws on a duplicate key, so
        /// InitTypeToNodeMapping must not run a second time.
        /// </summary>
        private readonly Dictionary<SlotoStoreSectionType, AbstractNode> _typeToNodeMap = new Dictionary<SlotoStoreSectionType, AbstractNode>();

        /// <summary>
        /// Both events start with an empty handler, so raising them with no subscribers never meets
        /// a null delegate.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action ButtonClicked = () => { };

        public SlotoStoreNavigationButton(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            _btn.Clicked += BtnOnClicked;

            InitTypeToNodeMapping();
        }

        public void SetButtonActive()
        {
            Btn_Highlight();
        }

        public void ResetButton()
        {
            Btn_Deactivate();
        }

        /// <summary>
        /// This only unhides the sprite for the current type and hides none of the others. A type
        /// missing from the map throws KeyNotFoundException.
        /// </summary>
        public void SetDefaultIconImage()
        {
            _typeToNodeMap[_type].Hidden = false;
        }

        public void SetSectionType(SlotoStoreSectionType btnType)
        {
            _type = btnType;
            Id = string.Format(IdTemplate, _type);
        }

        private void BtnOnClicked()
        {
            ButtonClicked();
        }

        private void InitTypeToNodeMapping()
        {
            _typeToNodeMap.Add(SlotoStoreSectionType.Boosters, _boosters);
            _typeToNodeMap.Add(SlotoStoreSectionType.Coins, _coins);
            _typeToNodeMap.Add(SlotoStoreSectionType.Gems, _gems);
            _typeToNodeMap.Add(SlotoStoreSectionType.LiveOffers, _liveOffers);
        }

        /// <summary>
        /// The click handler is removed and Disposing is raised before base disposal, so listeners
        /// still see a live object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _btn.Clicked -= BtnOnClicked;

            Disposing();

            base.Dispose(disposing);
        }

        #region nodes

        /// <summary>
        /// These post named events to the button's state machine. SetButtonActive uses "highlight"
        /// and ResetButton uses "deactivate".
        /// </summary>
        public void Btn_Up()
        {
            _btn.PostStateMachineEvent("up");
        }

        public void Btn_Highlight()
        {
            _btn.PostStateMachineEvent("highlight");
        }

        public void Btn_Deactivate()
        {
            _btn.PostStateMachineEvent("deactivate");
        }

        /// <summary>
        /// Only "btn" is searched from the scene root; the holder and sprites are searched under
        /// it, so the scene must nest them inside "btn".
        /// </summary>
        protected override void InitializeComponents()
        {
            _btn = _sceneObject.FindById<ButtonNode>("btn");
            _btnIconHolder = _btn.FindById<ContainerNode>("btnIconHolder");
            _boosters = _btn.FindById<SpriteNode>("Boosters");
            _liveOffers = _btn.FindById<SpriteNode>("LiveOffers");
            _gems = _btn.FindById<SpriteNode>("Gems");
            _coins = _btn.FindById<SpriteNode>("Coins");
            base.InitializeComponents();
        }

        #endregion nodes
    }
}
