/*
 * Runs the profile editing popup. It has a name editor with a remaining-characters label and a
 * save button, the user's avatar image, and an avatar picker in one of two modes: a table of
 * standalone avatars, or a single Facebook avatar. User actions go out as NameChanged, SaveClicked
 * and AvatarSelected. The caller pushes state back through SetName, SetNameState,
 * EnableSaveButton, SetUserImage and SelectAvatar. Both pickers share one selection rule in
 * UpdateAvatarsStates, where an empty or null name means the Facebook avatar. While the soft
 * keyboard is shown, the whole popup is shifted vertically so the name editor stays in view.
 */
using SF.Common.UI.SceneResource;
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Linq.Extras;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Controls.V3;
using Monosyne.Scene.V3;
using Monosyne.Glyph;
using Monosyne.Input;
using SF.Common.Network;
using Monosyne;
using BRITEVEX.Profile.Common.View.AvatarsGallery;
using SF.Common.View;
using BRITEVEX.Profile.AvatarsGallery.Model;
using SF.Common.UI;
using BRITEVEX.Profile.AvatarsGallery.View;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using Monosyne.MVC;
using SF.Common.Navigation;

namespace BRITEVEX.Profile.Common.View
{
    [SceneResource("BadgeBook/Profile/sceneBBProfile.object", ScreenConstructor.LayoutCentred, SceneVersion.UiV2)]
    public class ProfileView : PopupV3<bool>, IProfileView, IAvatarsGalleryView
    {
        /// <summary>
        /// Created in the constructor and added under _avatarPH. SetUserImage changes only its Url.
        /// </summary>
        public WebImageNode _avatarImage;
        private readonly UIFactory _uiFactory;

        /// <summary>
        /// The popup's resting Y, captured in OnInitialize and restored when the keyboard height
        /// drops to zero.
        /// </summary>
        private float _defaultPositionY;
        /// <summary>
        /// The text last written by SetName. OnEditTextTextChanged uses it to ignore the
        /// TextChanged echo of that write instead of reporting it as a user edit.
        /// </summary>
        private string _settedName;

        public ControlNode _avatarsSuggestingPanel;
        public ControlNode _profilePanel;
        public ButtonNode _closeBtn;
        public ControlNode _bidPanelSize;
        public ControlNode _userConnectionStatus;
        public ButtonNode _okBtn;
        public ControlNode _nameEditorCon;
        public ControlNode _avatarFrame;
        public BitmapTextNode _txtEditProfile;
        public SpriteNode _hover;
        public ContainerNode _standAloneArea;
        public ContainerNode _fbArea;
        public BitmapTextNode _txtSave;
        public ControlNode _frameStatus;
        public TextLineEditorNode _inputTxt;
        public BitmapTextNode _symbolsLeftTxtField;
        public ControlNode _avatarPH;
        public BitmapTextNode _txtSlotomania;
        public WidgetNode _standAloneHolder;
        public BitmapTextNode _txtFacebook;
        public WidgetNode _fbHolder;
        public BitmapTextNode _editText;
        public BitmapTextNode _txtEditProfilePlaceholder;
        public ControlNode _pipe;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised with no subscribers.
        /// </summary>
        public event Action<string> NameChanged = c => { };
        public event Action SaveClicked = () => { };
        public event Action<AvatarDto> AvatarSelected = c => { };

        /// <summary>
        /// Number of columns in the standalone avatar table. The same count of cells is precached,
        /// which is one full row.
        /// </summary>
        private const int AvatarsColumns = 4;
        /// <summary>
        /// The same list that feeds the table, kept so UpdateAvatarsStates can reset IsChecked on
        /// every standalone avatar.
        /// </summary>
        private IEnumerable<AvatarViewItemModel> _avatarsModels;

        /// <summary>
        /// Assigned only by SetFacebookAvatar. It stays null in standalone mode, and
        /// UpdateAvatarsStates checks for that.
        /// </summary>
        private AvatarViewItemModel _fbAvatarModel;
        private AvatarNodeView _fbAvatarView;

        public ProfileView(ContainerNode node, WebImageLoader imageLoader, IHierarchicContentManager contentManager, UIFactory uiFactory)
            : base(node, contentManager)
        {
            _uiFactory = uiFactory;
            _avatarImage = new WebImageNode(node.Game, imageLoader, true);
            _avatarPH.AddChild(_avatarImage);

            HandleCloseButton(_closeBtn);
        }

        public Size AvatarSize
        {
            get
            {
                return _avatarPH.BoundingRect.Size();
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Captured before any keyboard shift can move the popup, so OnKeyboardHeightChanged
            // always has the unshifted position.
            _defaultPositionY = _sceneObject.TransformModel.PositionY;
            _okBtn.Clicked += OnOkBtnClicked;
            _editText.TextLineRenderer.TextChanged += OnEditTextTextChanged;
            // The editor's empty-text hint reuses the visible text of the placeholder node found
            // in the scene.
            _editText.TextLineRenderer.Watermark = TextHelpers.GetVisualText(_txtEditProfilePlaceholder);

            // A platform-wide event. OnDeinitialize must remove it, or the platform would keep
            // calling a popup that is closed.
            Game.Platform.SoftInput.KeyboardHeightChanged += OnKeyboardHeightChanged;
        }

        protected override void OnDeinitialize()
        {
            _okBtn.Clicked -= OnOkBtnClicked;
            _editText.TextLineRenderer.TextChanged -= OnEditTextTextChanged;
            Game.Platform.SoftInput.KeyboardHeightChanged -= OnKeyboardHeightChanged;
            base.OnDeinitialize();
        }

        public void SetName(string name)
        {
            // Stored before the text is written. If the write raises TextChanged with the same
            // text, that call is treated as an echo and is not raised as NameChanged.
            _settedName = name;
            _inputTxt.EditableText.Text = name;
            _inputTxt.View.TextLineRenderer.Text = name;
        }

        public void SetNameState(bool isValid)
        {
            if (isValid)
            {
                FrameStatus_Default();
            }
            else
            {
                FrameStatus_ErrorMode();
            }
        }

        /// <summary>
        /// Takes already formatted text, so the caller decides how the count is shown.
        /// </summary>
        public void SetAvailableNameCharCount(string availableNameCharCount)
        {
            _symbolsLeftTxtField.TextLineRenderer.Text = availableNameCharCount;
        }

        public void SetUserImage(string image)
        {
            _avatarImage.Url = image;
        }

        public void EnableSaveButton(bool enabled)
        {
            // Disabled controls whether the button takes input. The state machine event only
            // switches its look, so both are set together.
            _okBtn.Disabled = !enabled;

            if (enabled)
                OkBtn_Up();
            else
                OkBtn_Disable();
        }

        private void OnEditTextTextChanged(string obj)
        {
            // Example: SetName("Ann") stores "Ann", and the echoed TextChanged("Ann") matches,
            // clears it and returns. A later edit to "Anna" then finds nothing stored and raises
            // NameChanged. Until a matching text arrives the stored name stays, so one edit that
            // returns the text exactly to it is also swallowed. Null text is ignored and clears
            // the stored name.
            if (obj == null || _settedName == obj)
            {
                _settedName = null;
                return;
            }

            NameChanged(obj);
        }

        private void OnOkBtnClicked()
        {
            SaveClicked();
            // Hides the soft keyboard after saving, which also triggers the position restore in
            // OnKeyboardHeightChanged.
            Game.Platform.SoftInput.Hide();
        }

        private void OnKeyboardHeightChanged(int height)
        {
            // With the keyboard shown, Y becomes the default minus the editor's own Y. For
            // example, a default of 100 with the editor at 60 gives 40. The size of the shift
            // depends only on whether height is positive, not on the keyboard's actual height. A
            // height of 0 or less restores the default.
            float offset = height > 0 ? _defaultPositionY - _nameEditorCon.TransformModel.PositionY : _defaultPositionY;
            _sceneObject.TransformModel.PositionY = offset;
        }

        #region UserConnectionStatus
        /// <summary>
        /// These methods post events by name to the scene's state machines, so each string must
        /// match an event defined in the scene file.
        /// </summary>
        public void UserConnectionStatus_FbConnectedMode()
        {
            _userConnectionStatus.PostStateMachineEvent("fbConnectedMode");
        }

        public void UserConnectionStatus_SaConnectedMode()
        {
            _userConnectionStatus.PostStateMachineEvent("saConnectedMode");
        }
        #endregion

        #region OkBtn
        public void OkBtn_NoSoundHover()
        {
            _okBtn.PostStateMachineEvent("noSoundHover");
        }
        public void OkBtn_YesSoundHover()
        {
            _okBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void OkBtn_Up()
        {
            _okBtn.PostStateMachineEvent("up");
        }
        public void OkBtn_Disable()
        {
            _okBtn.PostStateMachineEvent("disable");
        }
        #endregion

        #region FrameStatus
        public void FrameStatus_Default()
        {
            _frameStatus.PostStateMachineEvent("default");
        }
        public void FrameStatus_ErrorMode()
        {
            _frameStatus.PostStateMachineEvent("errorMode");
        }
        #endregion

        #region CloseBtn
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }
        #endregion

        /// <summary>
        /// Each lookup searches inside a node found earlier, so the scene file must keep this
        /// hierarchy. Every field used by the constructor and OnInitialize is assigned here.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Initialize child scene objects

            _avatarsSuggestingPanel = _sceneObject.FindById<ControlNode>("avatarsSuggestingPanel");
            _profilePanel = _sceneObject.FindById<ControlNode>("profilePanel");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _bidPanelSize = _avatarsSuggestingPanel.FindById<ControlNode>("bidPanelSize");
            _userConnectionStatus = _avatarsSuggestingPanel.FindById<ControlNode>("userConnectionStatus");
            _okBtn = _profilePanel.FindById<ButtonNode>("okBtn");
            _nameEditorCon = _profilePanel.FindById<ControlNode>("nameEditorCon");
            _avatarFrame = _profilePanel.FindById<ControlNode>("avatarFrame");
            _txtEditProfile = _profilePanel.FindById<BitmapTextNode>("txtEditProfile");
            _hover = _closeBtn.FindById<SpriteNode>("hover");
            _standAloneArea = _userConnectionStatus.FindById<ContainerNode>("standAloneArea");
            _fbArea = _userConnectionStatus.FindById<ContainerNode>("fbArea");
            _txtSave = _okBtn.FindById<BitmapTextNode>("txtSave");
            _frameStatus = _nameEditorCon.FindById<ControlNode>("frameStatus");
            _inputTxt = _nameEditorCon.FindById<TextLineEditorNode>("inputTxt");
            _symbolsLeftTxtField = _nameEditorCon.FindById<BitmapTextNode>("symbolsLeftTxtField");
            _avatarPH = _avatarFrame.FindById<ControlNode>("avatarPH");
            _txtSlotomania = _standAloneArea.FindById<BitmapTextNode>("txtSlotomania");
            _standAloneHolder = _standAloneArea.FindById<WidgetNode>("standAloneHolder");
            _txtFacebook = _fbArea.FindById<BitmapTextNode>("txtFacebook");
            _fbHolder = _fbArea.FindById<WidgetNode>("fbHolder");
            _editText = _inputTxt.FindById<BitmapTextNode>("editText");
            _txtEditProfilePlaceholder = _inputTxt.FindById<BitmapTextNode>("txtEditProfilePlaceholder");
            _pipe = _inputTxt.FindById<ControlNode>("pipe");
            // Call base method to assosiate with SceneManager
            base.InitializeComponents();
        }

        public void SetMode(AvatarsGallery.AvatarGalleryMode mode)
        {
            // Only these two modes change the connection status display. Any other value leaves it
            // as it is.
            switch (mode)
            {
                // Standalone profile view
                case AvatarsGallery.AvatarGalleryMode.Standalone:
                    UserConnectionStatus_SaConnectedMode();
                    break;

                    // Facebook profile view
                case AvatarsGallery.AvatarGalleryMode.Facebook:
                    UserConnectionStatus_FbConnectedMode();
                    break;
            }
        }

        public void SetFacebookAvatar(string facebookAvaUrl)
        {
            // The Facebook avatar always has an empty Name, and that is how UpdateAvatarsStates
            // recognises it as selected. The model's IsChecked starts at whatever
            // AvatarViewItemModel defaults to.
            _fbAvatarModel = new AvatarViewItemModel
            {
                Avatar = new AvatarDto { Url = facebookAvaUrl, Name = string.Empty }
            };

            // Each call builds a new view and adds it to _fbHolder. _fbAvatarModel is replaced, so
            // only the latest model takes part in selection updates.
            _fbAvatarView = _uiFactory.CreateAndInitialize<AvatarNodeView>();
            _fbAvatarView.SetAvatar(_fbAvatarModel);
            // Routed through OnAvatarSelected, so the checked states are updated before the
            // selection is forwarded.
            _fbAvatarView.AvatarSelected += OnAvatarSelected;

            _fbHolder.AddChild(_fbAvatarView);
        }

        public void SetStandaloneAvatars(WrappedListModel<AvatarViewItemModel> dataModel)
        {
            // The list is stored before the table is built, so selection updates reach these
            // models from then on.
            _avatarsModels = dataModel;
            InitAvatarsTable(dataModel);
        }

        public void SelectAvatar(string avatarName)
        {
            // Updates the checked states only. No AvatarSelected event is raised, so the caller
            // can show a selection without an echo.
            UpdateAvatarsStates(avatarName);
        }

        private void InitAvatarsTable(WrappedListModel<AvatarViewItemModel> dataModel)
        {
            // The binding maps AvatarViewItemModel to AvatarItemView cells. Every cell the factory
            // creates is subscribed to OnAvatarSelected, so selections from reused cells still
            // arrive here.
            var binding = new DataViewBindingEx();
            binding.Bind<AvatarViewItemModel, AvatarItemView>();
            binding.RegisterViewFactory(() =>
            {
                var item = _uiFactory.CreateAndInitialize<AvatarItemView>();
                item.AvatarSelected += OnAvatarSelected;
                return item;
            });

            // precache the very first raw of the items
            binding.PreCacheItem<AvatarItemView>(AvatarsColumns);

            // The table is fully set up, with data and sizes, before it is attached to the holder.
            var tableNode = CreateAvatarsTableNode(dataModel, binding);
            _standAloneHolder.AddChild(tableNode);
        }

        private TableNode CreateAvatarsTableNode(WrappedListModel<AvatarViewItemModel> dataModel, DataViewBindingEx binding)
        {
            // The table fills the holder's current bounding size, so the holder must already be
            // laid out at this point.
            var tableNode = ModelViewUtils.CreateTableNode(_standAloneHolder.Game, binding, _standAloneHolder.BoundingRect.Size(), AvatarsColumns);
            tableNode.DataModel = dataModel;

            // Row height and column width come from one measured cell, so every cell is assumed to
            // share the scene's size.
            var itemSize = GetDefaultScrollItemSize();

            tableNode.DefaultRowHeight = itemSize.Height;
            tableNode.DefaultColumnWidth = itemSize.Width;

            // Initialize runs after the data model and default sizes are assigned, so it sees the
            // final values.
            tableNode.Initialize();
            return tableNode;
        }

        private void OnAvatarSelected(AvatarDto avatar)
        {
            // Check states are updated before the event is raised, so subscribers see the new
            // selection already applied.
            UpdateAvatarsStates(avatar.Name);
            AvatarSelected(avatar);
        }

        /// <summary>
        /// Example: "a2" unchecks the Facebook model, because the name is not empty, and checks
        /// only standalone models whose Avatar.Name equals "a2". Null or "" checks the Facebook
        /// model, plus any standalone avatar whose name equals that same value. Each model's
        /// IsChecked change then reaches its bound view through ValueChanged.
        /// </summary>
        private void UpdateAvatarsStates(string selectedAvatarName)
        {
            if (_fbAvatarModel != null)
            {
                _fbAvatarModel.IsChecked.Set(selectedAvatarName.IsNullOrEmpty());
            }

            if (_avatarsModels != null)
            {
                foreach (var avatar in _avatarsModels)
                {
                    avatar.IsChecked.Set(avatar.Avatar.Name == selectedAvatarName);
                }
            }
        }

        private Size GetDefaultScrollItemSize()
        {
            // Builds a throwaway cell only to measure it. The width and height are copied into a
            // new Size before the using block disposes the cell.
            using (var item = _uiFactory.CreateAndInitialize<AvatarItemView>())
                return new Size(item.ItemSize.Width, item.ItemSize.Height);
        }
    }
}
