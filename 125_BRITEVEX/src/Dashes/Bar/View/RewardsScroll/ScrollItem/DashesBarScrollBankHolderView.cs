/*
 * Serves as a scroll item that wraps another bar item view. The item's size is read from the
 * loaded scene's bounds at construction. Calling SetBankView stores the wrapped view. Calling
 * SetData then clears the scene's "bonusBankHolder" container and adds that view's node to it.
 * Unlock animation and the Node property are forwarded to the wrapped view, so SetBankView should
 * run before SetData and before either is used.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Dashes.Bar.Model;
using BRITEVEX.Dashes.Common.View;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
    [SceneResource("Dashes/Arena/sceneBonusBankHolder.object")]
    public class DashesBarScrollBankHolderView : ScrollItemNode, IDataView<DashesBarScrollFakeBankModel>, IDashesBarItemView
    {
        private readonly Size _itemSize;
        private IDashesBarItemView _bankItemView;

        #region components

        public ControlNode _containerBonusBankHolder;

        public ContainerNode _bonusBankHolder;
        #endregion

        public DashesBarScrollBankHolderView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // An empty handler lets Dispose raise Disposing without checking for subscribers.
            Disposing = () => {};
            // The size is captured once, so ItemSize does not follow later changes to the scene
            // bounds.
            _itemSize = _sceneObject.BoundingRect.Size();
        }

        public void SetBankView(IDashesBarItemView bankView)
        {
            _bankItemView = bankView;
        }

        public void SetData(DashesBarScrollFakeBankModel model, int tag)
        {
            // Neither the model nor the tag is read. Clearing first keeps repeated calls from
            // stacking nodes, and leaves the holder empty when no bank view has been set.
            _bonusBankHolder.RemoveAllChildren(Monosyne.Components.ComponentRemoveMode.Remove);
            if (_bankItemView != null)
            {
                _bonusBankHolder.AddChild(_bankItemView.Node);
            }
        }

        public override Size ItemSize
        {
            get
            {
                return _itemSize;
            }
        }

        /// <summary>
        ///     Raised on disposing
        /// </summary>
        public event Action Disposing;

        public override void Dispose()
        {
            Disposing();
            base.Dispose();
        }

        public void PlayUnlockAnimation()
        {
            _bankItemView?.PlayUnlockAnimation();
        }

        /// <summary>
        /// The getter dereferences the wrapped view directly, so SetBankView must already have
        /// supplied a non-null view.
        /// </summary>
        public AbstractNode Node => _bankItemView.Node;

        protected override void InitializeComponents()
        {
            _containerBonusBankHolder = _sceneObject.FindById<ControlNode>("containerBonusBankHolder");
            _bonusBankHolder = _containerBonusBankHolder.FindById<ContainerNode>("bonusBankHolder");
            // The two lookups run before base initialization.
            base.InitializeComponents();
        }
    }
}
