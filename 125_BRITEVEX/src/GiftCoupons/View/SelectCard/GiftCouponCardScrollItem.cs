/*
 * A recyclable list cell that shows one card from a CardSelectionViewModel, with its duplicate
 * count and a button that toggles the card's selection. SetData rebinds the cell. It moves the
 * event subscriptions from the old model to the new one and syncs the button visuals. It then
 * fills the single card view made in the constructor with the model's card as Locked, scales that
 * view to the holder and parents it there. Clicks change the model's IsSelected, and the model's
 * change events drive the button's visual state and Disabled flag. Dispose drops the handlers and
 * the card view.
 */
using Autofac;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Components;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.GiftCoupons.ViewModel;
using BRITEVEX.SlotoCardsV2.API.Card;
using System;

namespace BRITEVEX.GiftCoupons.View.SelectCard
{
    [SceneResource("GiftCoupon/Popups/sceneCardScrollItem.object")]
    public class GiftCouponCardScrollItem : ScrollItemNode, IDataView<CardSelectionViewModel>
    {
        /// <summary>
        /// Kept so SetData can refill the same card view for each model it is given.
        /// </summary>
        private readonly IExternalCardViewManager _cardViewManager;
        /// <summary>
        /// Made once per cell and reused by every SetData call, so rebinding never makes a new
        /// view.
        /// </summary>
        private IExternalCardView _cardView;

        /// <summary>
        /// The model the cell is bound to; null until the first SetData.
        /// </summary>
        private CardSelectionViewModel _model;
        #region Components

            /// <summary>
            /// Filled by InitializeComponents from scene ids; the constructor body uses _btn, so
            /// these must be set before it runs.
            /// </summary>
            public ControlNode _cardItem;
            public ButtonNode _btn;
            public BitmapTextNode _countTxt;
            public ContainerNode _holder;
            #endregion
           

        public GiftCouponCardScrollItem(AbstractNode sceneObject, IHierarchicContentManager contentManager, IExternalCardViewManager cardViewManager) 
            : base(sceneObject, contentManager)
        {
            _cardViewManager = cardViewManager;
            _cardView = cardViewManager.CreateCardView();
            _btn.Clicked += OnButtonClick;
        }
        public void SetData(CardSelectionViewModel model, int tag)
        {
            // Unhooks the previous model so a reused cell stops reacting to changes of a card it
            // no longer shows.
            if (_model != null)
            {
                _model.IsCanSelectChanged -= OnIsCanSelectChanged;
                _model.SelectedChanged -= OnSelectedChanged;
            }

            if(_cardView != null)
            {
                _holder.RemoveChild(_cardView.RootNode);
               
            }

            _model = model;
            _model.IsCanSelectChanged += OnIsCanSelectChanged;
            _model.SelectedChanged += OnSelectedChanged;

            // The handler is called directly because SelectedChanged only fires when IsSelected is
            // set, so the new model's current state would not be shown otherwise.
            OnSelectedChanged(_model);

            // The scale below is taken from the card root's bounds after this setup.
            _cardViewManager.SetupCardView(_cardView, model.Id, ExternalCardAvailability.Locked);
            // The ratio is holder height over card height, so the card is fitted to the holder;
            // with a card 200 high and a holder 100 high the scale is 0.5.
            float scale = ((float)_holder.BoundingRect.Height / _cardView.RootNode.BoundingRect.Height);
            _cardView.RootNode.TransformModel.Scale =
                 new Monosyne.Vector2D(scale, scale);

            // Removes the card root from whatever ContainerNode holds it before adding it to the
            // holder, so it has one parent.
            ContainerNode mCardParent = _cardView.RootNode.Parent as ContainerNode;
            if (mCardParent != null) mCardParent.RemoveChild(_cardView.RootNode);
            _holder.AddChild(_cardView.RootNode);

            // A DuplicatesCount of 3 shows "+3"; 0 shows "+0".
            _countTxt.TextRenderer.Text = String.Format("+{0}", model.DuplicatesCount);
            CardItem_Show();

        }
        public override void Dispose()
           
        {
            base.Dispose();
            _btn.Clicked -= OnButtonClick;
            _cardView?.RootNode.DisposeIfNotNull();

            // Unhooks the bound model, which can outlive this cell.
            if (_model != null)
            {
                _model.IsCanSelectChanged -= OnIsCanSelectChanged;
                _model.SelectedChanged -= OnSelectedChanged;

            }
        }
        /// <summary>
        /// Changes only the button's look: "dis" while the card is selected, "up" otherwise. The
        /// Disabled flag is set in OnIsCanSelectChanged.
        /// </summary>
        private void OnSelectedChanged(CardSelectionViewModel model)
        {
            if (model.IsSelected)
            {
                Btn_Dis();
            }
            else
            {
                Btn_Up();

            }
        }

        private void OnButtonClick()
        {
            // A card that is neither selected nor selectable ignores the click. A selected card
            // can always be clicked to unselect it, even when IsCanSelect is false.
            if (!_model.IsSelected && !_model.IsCanSelect) return;
            _model.IsSelected = !_model.IsSelected;
        }

        private void OnIsCanSelectChanged()
        {
            // The button stays enabled while the card is selected so it can be unselected. For
            // example, IsCanSelect false and IsSelected true give Disabled false, and both false
            // give Disabled true.
            _btn.Disabled = !(_model.IsCanSelect || _model.IsSelected);
        }

  
        /// <summary>
        /// Each of these helpers posts one named event to the state machine of a scene node.
        /// </summary>
        public void CardItem_Default()
        {
            _cardItem.PostStateMachineEvent("default");
        }

        public void CardItem_Show()
        {
            _cardItem.PostStateMachineEvent("show");
        }

        public void Btn_NoSoundHover()
        {
            _btn.PostStateMachineEvent("noSoundHover");
        }

        public void Btn_YesSoundHover()
        {
            _btn.PostStateMachineEvent("yesSoundHover");
        }

        public void Btn_Up()
        {
            _btn.PostStateMachineEvent("up");
        }

        public void Btn_Dis()
        {
            _btn.PostStateMachineEvent("dis");
        }

        protected override void InitializeComponents()
        {
            // _btn and _countTxt are searched under _cardItem and _holder under _btn, so those
            // parents must be found first.
            _cardItem = _sceneObject.FindById<ControlNode>("cardItem");
              _btn = _cardItem.FindById<ButtonNode>("btn");
            _countTxt = _cardItem.FindById<BitmapTextNode>("countTxt");
            _holder = _btn.FindById<ContainerNode>("holder");
            base.InitializeComponents();
        }
     
    }
}
