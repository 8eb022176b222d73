/*
 * A scrollable card for one poll choice, built from the picker-card scene resource. It shows the
 * model's thumbnail through a web image node and forwards card toggles and info clicks as the
 * Checked and InfoClicked events. After each toggle the card's checked look is reset from the
 * model, so the Checked handler decides whether a toggle sticks. SetData moves the CheckedChanged
 * subscription to a new model. The constructor body uses _infoBtn, _ph_area and _pickerCard, which
 * InitializeComponents assigns by scene id.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.ChoosePromo.Model;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.InApp.Layouts.v3;

namespace BRITEVEX.ChoosePromo.View
{
    [SceneResource("Popups/ChooseYourPromo/scenePromoPickerCard.object", ScreenConstructor.p1024x768, SceneVersion.V3)]
    public class PollVariantView : ScrollItemNode, IDataView<ChoiceVariantModel>
    {
        #region events
        /// <summary>
        /// Both events start with empty handlers, so raising them needs no null check.
        /// </summary>
        public event Action<ChoiceVariantModel, bool> Checked = (a, b) => {};
        public event Action<ChoiceVariantModel> InfoClicked = a => { };

        #endregion

        #region scene nodes

        public CheckBoxNode _pickerCard;
        public ButtonNode _infoBtn;
        public ContainerNode _ph_area;
        public ContainerNode _txt_choose_me_loc;
        public ContainerNode _txt_chosen_loc;
        public BitmapTextNode _txt_choose_me;
        public BitmapTextNode _txt_chosen;
        #endregion

        #region Fields

        private readonly WebImageNode _imageObject; 
        private readonly WidgetStateEvents _pickerCardStateEvents;
        private ChoiceVariantModel _model;
        #endregion

        public PollVariantView(ContainerNode rootNode, WebImageLoader webImageLoader, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            var game = rootNode.Game;
                       
            _infoBtn.Clicked += OnInfoClick;
            // The thumbnail node draws with alpha blending and lives inside the card's ph_area
            // placeholder.
            _imageObject = new WebImageNode(game, webImageLoader, false){RenderStates = {BlendState = game.RenderSupport.BlendStatesManager.AlphaBlend}};
            _ph_area.AddChild(_imageObject);
            // The state-events wrapper reports the card's checked changes; Dispose removes its
            // handler and then disposes it.
            _pickerCardStateEvents = new WidgetStateEvents(_pickerCard);
            _pickerCardStateEvents.OnCheckedChanged += OnCheckedStateChanged;
        }
        private void OnCheckedStateChanged( bool isChecked )
        {
            // After Checked is raised, the card is forced back to the model's state. If the
            // handler refused the toggle, as the presenter does over the choice limit, the card
            // visibly unchecks again.
            Checked( _model, isChecked );
            _pickerCard.Checked = _model.Checked;
        }
        public void SetData(ChoiceVariantModel model, int tag)
        {
            // Unhooks the previous model first, so a card given new data stops following the old
            // model's changes.
            if (_model != null)
            {
                _model.CheckedChanged -= OnModelChecked;
                _model = null;
            }
            
            _model = model;
            // Keeps the card in step when the model changes elsewhere, for example when a
            // single-choice poll unchecks the previous pick.
            _model.CheckedChanged += OnModelChecked;
            _imageObject.Url = _model.ThumbnailUrl;
            _pickerCard.Checked = _model.Checked;

        }

        private void OnModelChecked()
        {
            _pickerCard.Checked = _model.Checked;
        }
        

        /// <summary>
        /// Removes the handlers before base disposal; the null check covers a card that never
        /// received data.
        /// </summary>
        public override void Dispose()
        {
            _pickerCardStateEvents.OnCheckedChanged -= OnCheckedStateChanged;
            _infoBtn.Clicked -= OnInfoClick;
            if (_model != null)
                _model.CheckedChanged -= OnModelChecked;
            _pickerCardStateEvents.Dispose();
            base.Dispose();
        }

        private void OnInfoClick()
        {
            InfoClicked( _model );
        }

        public void PickerCard_NoSoundHover()
        {
            // Each of these handlers only posts a named state-machine event to the card or the
            // info button.
            _pickerCard.PostStateMachineEvent("noSoundHover");
        }

        public void PickerCard_YesSoundHover()
        {
            _pickerCard.PostStateMachineEvent("yesSoundHover");
        }

        public void PickerCard_Up()
        {
            _pickerCard.PostStateMachineEvent("up");
        }

        public void InfoBtn_Up()
        {
            _infoBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // InfoBtn is looked up on the scene root, the placeholder and text containers under
            // PickerCard, and each text node under its own container, and the base call runs after
            // these assignments.
            _pickerCard = _sceneObject.FindById<CheckBoxNode>("PickerCard");
            _infoBtn = _sceneObject.FindById<ButtonNode>("InfoBtn");
            _ph_area = _pickerCard.FindById<ContainerNode>("ph_area");
            _txt_choose_me_loc = _pickerCard.FindById<ContainerNode>("txt_choose_me_loc");
            _txt_chosen_loc = _pickerCard.FindById<ContainerNode>("txt_chosen_loc");
            _txt_choose_me = _txt_choose_me_loc.FindById<BitmapTextNode>("txt_choose_me");
            _txt_chosen = _txt_chosen_loc.FindById<BitmapTextNode>("txt_chosen");
            base.InitializeComponents();
        }
    }
}
