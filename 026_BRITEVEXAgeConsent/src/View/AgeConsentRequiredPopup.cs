/*
 * Popup that asks for the player's age through a numeric text editor and closes with the entered
 * text as its result. Each edit is filtered to digits, cut to three characters and capped at the
 * configured maximum age. Confirm is enabled only while some digits remain. The input container
 * moves above the on-screen keyboard when it opens and returns when it closes. The keyboard is
 * hidden on pause, on the back button, or on taps outside the editor.
 */
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.UI;
using System;
using System.Text.RegularExpressions;
using XLog;
using Monosyne.Input;
using Monosyne.Events;
using SF.Common.Screen;
using System.Linq;
using ContentSystem.Scenes;
using DynamicConfig;

namespace BRITEVEX.AgeConsent.View
{
    [SceneResource("Popups/AgeConsent/AgeConsentRequiredPopup.object", ScreenConstructor.CreateWithUIContainer)]
    public class AgeConsentRequiredPopup : PopupV3<string>
    {
        private const int MaxTextLength = 3;

        private readonly float _resolutionHeight;
        private readonly Vector2D _ageContainerPositionDefault;
        /// <summary>
        /// Upper bound from config for any entered age; larger values are replaced by it.
        /// </summary>
        private readonly int _maxAge;
        /// <summary>
        /// Cached container position while the keyboard is open; a Y of zero marks it as not yet
        /// computed.
        /// </summary>
        private Vector2D _ageContainerPositionInput;
        public ButtonNode _btn_support;
        public ControlNode _ageContainer;
        public BitmapTextNode _txt_support;
        public ButtonNode _btn_confirm;
        public ControlNode _pencil;
        public TextLineEditorNode _ageEditor;
        public BitmapTextNode _txt_confirm;
        public BitmapTextNode _txt_age;

        private static readonly Logger Log = LogManager.Default.GetLogger("AgeConsentRequiredPopup");

        public AgeConsentRequiredPopup(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager, ScreenSettings screenSettings, IDynamicConfig dynamicConfig)
            : base(rootNode, contentManager)
        {
            _ageContainerPositionInput = Vector2D.Zero;
            OnBtnSupportClicked = () => { };

            _maxAge = dynamicConfig.Get<int>("age_consent:max_age");

            // Confirm starts disabled until a digit is typed; this and the next lines dereference
            // node fields, so InitializeComponents must have set them before the body runs.
            SetConfirmDisable();
            _resolutionHeight = screenSettings.LandscapeSize.Height;
            _ageContainerPositionDefault = _ageContainer.TransformModel.Position;

            _ageEditor.SoftInputType = SoftInputType.Numbers;
            _ageEditor.EditableText.TextChanged += OnTextChanged;
            _ageEditor.EventOccured += OnEventOccured;

            _txt_age.TextRenderer.MaxLength = MaxTextLength;

            _btn_support.Clicked += () => { OnBtnSupportClicked(); };
            _btn_confirm.Clicked += () =>
            {
                DoClose(_txt_age.TextLineRenderer.Text);
            };

            Game.Paused += OnGamePaused;
            Game.Platform.SoftInput.KeyboardHeightChanged += OnKeyboardHeightChanged;
        }

        private void OnEventOccured(WidgetNode w, Event e)
        {
            if (e is UpEvent upEvent)
            {
                if(!_ageEditor.IsInPoint(upEvent.UpTouch.Location))
                {
                    HideKeyboard();
                }                
            }
        }

        protected override void OnBackButton() 
        {
            // Only hides the keyboard; the back button does not close this popup.
            HideKeyboard();
        }

        private void OnGamePaused()
        {
            HideKeyboard();
        }

        private void HideKeyboard()
        {
            if (Game.Platform.SoftInput.IsOpened)
            {
                Game.Platform.SoftInput.Hide();
            }
        }

        private void OnTextChanged(string input)
        {
            // Keeps only the characters 0-9; if nothing is left, confirm is disabled and the
            // editor text is left as is.
            var filteredInput = new string(input.Where(c => Regex.IsMatch(c.ToString(), "[0-9]")).ToArray());
            if (string.IsNullOrWhiteSpace(filteredInput))
            {
                SetConfirmDisable();
                return;
            }

            // Example: "1a2345" filters to "12345" and is cut to "123"; with a maximum age of 99
            // it becomes "99". "007" parses to 7 and is written back as "7". At most three digits
            // means the parse cannot overflow.
            var correctedText = filteredInput.Length >= 3 ? filteredInput.Substring(0, 3) : filteredInput;

            var resultText = (int.TryParse(correctedText, out var ageValue))
                ? Math.Min(ageValue, _maxAge).ToString()
                : string.Empty;

            _ageEditor.EditableText.SetText(resultText);

            SetConfirmEnable();
        }

        /// <summary>
        /// Confirm state is shown by the button's state machine, the pencil hint and whether the
        /// button accepts touch; Enable and Disable flip all three together.
        /// </summary>
        private void SetConfirmEnable()
        {
            Btn_confirm_Up();
            _pencil.Visible = false;

            _btn_confirm.AcceptTouch = true;
        }

        private void SetConfirmDisable()
        {
            Btn_confirm_Dis();
            _pencil.Visible = true;

            _btn_confirm.AcceptTouch = false;
        }

        private void OnKeyboardHeightChanged(int keyboardHeight)
        {
            if (keyboardHeight > 0)
            {
                // Computed only on an opening with a positive height while the cache is unset; if
                // the result clamps to 0, it looks unset and is recomputed next time.
                if (Math.Abs(_ageContainerPositionInput.Y - Vector2D.Zero.Y) < float.Epsilon)
                {
                    // Centers the container in the space above the keyboard: with a scene height
                    // of 1000 units, a 400-unit keyboard and a 200-unit container, it moves to
                    // (1000 - 400 - 200) / 2 = 200.
                    var distanceToMove = (Scene.BoundingRect.Height - CalculateHeightInUnits(keyboardHeight) - _ageContainer.BoundingRect.Height) / 2f;
                    _ageContainerPositionInput = new Vector2D(_ageContainer.TransformModel.Position.X, Math.Max(0, distanceToMove));
                }

                _ageContainer.TransformModel.Position = _ageContainerPositionInput;
            }
            else
            {
                // A height of 0 or less means the keyboard closed, so the saved default position
                // is restored.
                _ageContainer.TransformModel.Position = _ageContainerPositionDefault;
            }

            Log.Info($"OnKeyboardHeightChanged, input field position {_ageContainer.TransformModel.Position}");
        }

        private float CalculateHeightInUnits(int pixels)
        {
            // Converts screen pixels to scene units by the ratio of scene height to landscape
            // resolution height, e.g. 1000 / 2000 * 800 px = 400 units.
            return Scene.BoundingRect.Height / _resolutionHeight * pixels;
        }

        protected override void OnDeinitialize()
        {
            base.OnDeinitialize();

            _ageEditor.EventOccured -= OnEventOccured;
            Game.Paused -= OnGamePaused;
            Game.Platform.SoftInput.KeyboardHeightChanged -= OnKeyboardHeightChanged;
        }

        public event Action OnBtnSupportClicked;

        public void Btn_support_Up()
        {
            _btn_support.PostStateMachineEvent("up");
        }

        public void Btn_confirm_Up()
        {
            _btn_confirm.PostStateMachineEvent("up");
        }

        public void Btn_confirm_Dis()
        {
            _btn_confirm.PostStateMachineEvent("dis");
        }

        protected override void InitializeComponents()
        {
            _btn_support = _sceneObject.FindById<ButtonNode>("btn_support");
            _ageContainer = _sceneObject.FindById<ControlNode>("ageContainer");
            _txt_support = _btn_support.FindById<BitmapTextNode>("txt_support");
            _btn_confirm = _ageContainer.FindById<ButtonNode>("btn_confirm");
            _pencil = _ageContainer.FindById<ControlNode>("pencil");
            _ageEditor = _ageContainer.FindById<TextLineEditorNode>("ageEditor");
            _txt_confirm = _btn_confirm.FindById<BitmapTextNode>("txt_confirm");
            _txt_age = _ageEditor.FindById<BitmapTextNode>("txt_age");

            base.InitializeComponents();
        }
    }
}
