/*
 * Renders one row of the clan search list from a ClanModel and reports taps as that clan's Id.
 * InitializeComponents finds the child nodes in the scene object. The constructor then adds a
 * cached web image node to the place items container and routes both buttons to one click handler.
 * SetData fills in the name, logo, type, tier, member count and row shading, and keeps the model
 * so a later click can report its Id. Other visual changes are named state machine events posted
 * to the child nodes.
 */
using System;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Core;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.CommonViews.OldUI;
using BRITEVEX.Trs.API.Model.Loyalty;

namespace BRITEVEX.Clans.Arena.ClanSearching.View
{
    [SceneResource("Clans/JoinVer2/sceneClansPlaceItem@.object", ScreenConstructor.TYPE_GAME_PLAY)]
    public class ClanItemView : ScrollItemNode, IDataView<ClanModel>
    {
        /// <summary>
        /// Starts as an empty handler so OnClanItemClicked can invoke it without a null check;
        /// subscribers receive the clicked clan's Id.
        /// </summary>
        public event Action<string>                                    ClanItemClicked = a => { };
        private readonly WebImageCachedNode                            _logoImageControl;
        public           ControlNode                                   _imageContainer;
        public           ControlNode                                   _bgLight;
        public           ControlNode                                   _placeItemsContainer;
        public           ControlNode                                   _crewType;
        public           BitmapTextNode                                _membersCapacity;
        public           ControlNode                                   _tierSelect;
        public           BitmapTextNode                                _name;
        public           ButtonNode                                  _itemTouch;
        public           ButtonNode                                  _openClanBtn;
        public           BitmapTextNode                                _txtPublic;
        public           BitmapTextNode                                _txtPrivate;

        /// <summary>
        /// Begins as ClanModel.Empty, so a tap that arrives before the first SetData call is
        /// ignored.
        /// </summary>
        private ClanModel _model = ClanModel.Empty;

        public ClanItemView(AbstractNode node,
                            IHierarchicContentManager contentManager,
                            WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // _placeItemsContainer must already have been found by InitializeComponents before
            // this body runs, because it supplies the Game for the image node and then receives
            // that node as a child; a null field here would throw.
            _logoImageControl =
                    new WebImageCachedNode(_placeItemsContainer.Game, webImageLoader, true);

            _placeItemsContainer.AddChild(_logoImageControl);

            _openClanBtn.Clicked += OnClanItemClicked;
            _itemTouch.Clicked   += OnClanItemClicked;
        }

        private void OnClanItemClicked()
        {
            // Both buttons end up here, and a row that still holds the empty model raises nothing.
            if (Equals(_model, ClanModel.Empty))
            {
                return;
            }

            ClanItemClicked.Invoke(_model.Id);
        }

        public void SetData(ClanModel model, int tag)
        {
            _model = model;
            _name.TextLineRenderer.Text = _model.Name;

            // Clears any logo from an earlier model, so a clan with a null or empty SmallLogoUrl
            // shows no image instead of a stale one; the load below is started and not awaited.
            _logoImageControl.SpriteFrameSheetReference = null;
            if (!_model.Logo.SmallLogoUrl.IsNullOrEmpty())
            {
                _logoImageControl.LoadAsync(_model.Logo.SmallLogoUrl, "ClanItemView");
            }

            SetClanType(_model.Type);
            SetClanTier(_model.MinTierToJoin);
            SetMemberCapacity(_model.MemberCount, _model.MemberCapacity);
            SetBackground(_model.Position);
        }

        private void SetClanType(ClanType type)
        {
            // Only Private maps to the invite state; every other type value shows the open state.
            if (type == ClanType.Private)
            {
                CrewType_Invite();
                return;
            }

            CrewType_Open();
        }

        public void SetMemberCapacity(int current, int total)
        {
            // For example, 12 members out of 30 shows as 12/30.
            _membersCapacity.TextLineRenderer.Text = string.Format("{0}/{1}", current, total);
        }

        private void SetClanTier(LoyaltyStatus tier)
        {
            // The tier's enum name is sent as the event parameter, so the tier state machine has
            // to accept those names.
            _tierSelect.StateMachine.SendEvent(new ParamEvent<string>(tier.ToString()));
        }

        private void SetBackground(int modelPosition)
        {
            // Alternates row shading: positions 0 and 2 get default, and 1 and 3 get show. A
            // negative odd position such as -1 also gets show, because -1 % 2 is -1 rather than 0.
            if (modelPosition % 2 == 0)
            {
                BgLight_Default();
            }
            else
            {
                BgLight_Show();
            }
        }

        public void BgLight_Default()
        {
            _bgLight.PostStateMachineEvent("default");
        }

        public void BgLight_Show()
        {
            _bgLight.PostStateMachineEvent("show");
        }

        public void CrewType_Open()
        {
            _crewType.PostStateMachineEvent("open");
        }

        public void CrewType_Invite()
        {
            _crewType.PostStateMachineEvent("invite");
        }

        public void TierSelect_Bronze()
        {
            _tierSelect.PostStateMachineEvent("Bronze");
        }

        public void TierSelect_Silver()
        {
            _tierSelect.PostStateMachineEvent("Silver");
        }

        public void TierSelect_Gold()
        {
            _tierSelect.PostStateMachineEvent("Gold");
        }

        public void TierSelect_Platinum()
        {
            _tierSelect.PostStateMachineEvent("Platinum");
        }

        public void TierSelect_Diamond()
        {
            _tierSelect.PostStateMachineEvent("Diamond");
        }

        public void TierSelect_RoyalDiamond()
        {
            _tierSelect.PostStateMachineEvent("RoyalDiamond");
        }

        public void TierSelect_BlackDiamond()
        {
            _tierSelect.PostStateMachineEvent("BlackDiamond");
        }

        public void ItemTouch_Up()
        {
            _itemTouch.PostStateMachineEvent("up");
        }

        public void OpenClanBtn_Up()
        {
            _openClanBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // _imageContainer is found first because most of the later lookups search inside it,
            // and _crewType must come before _txtPublic and _txtPrivate, which are found beneath
            // it; the base call runs only after every field is set.
            _imageContainer      = _sceneObject.FindById<ControlNode>("imageContainer");
            _bgLight             = _imageContainer.FindById<ControlNode>("bgLight");
            _placeItemsContainer = _imageContainer.FindById<ControlNode>("PlaceItemsContainer");
            _crewType            = _imageContainer.FindById<ControlNode>("crewType");
            _membersCapacity     = _imageContainer.FindById<BitmapTextNode>("membersCapacity");
            _tierSelect          = _imageContainer.FindById<ControlNode>("tierSelect");
            _name                = _imageContainer.FindById<BitmapTextNode>("name");
            _itemTouch           = _imageContainer.FindById<ButtonNode>("itemTouch");
            _openClanBtn         = _imageContainer.FindById<ButtonNode>("openClanBtn");
            _txtPublic           = _crewType.FindById<BitmapTextNode>("txtPublic");
            _txtPrivate          = _crewType.FindById<BitmapTextNode>("txtPrivate");

            base.InitializeComponents();
        }
    }
}
