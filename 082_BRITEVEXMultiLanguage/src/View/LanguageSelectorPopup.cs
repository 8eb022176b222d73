/*
 * Modal popup that lists the available languages in a three-column table, with OK and close
 * buttons. Init stores the user's languages and fills the table. Each created cell is wired for
 * clicks and, on its first Initialized, compared with the current language so it can be
 * preselected. Clicking a cell moves the highlight and enables OK only when the pick differs from
 * the current language. OK raises ChoiceConfirmed with LanguageChanged and the selected language;
 * close raises it with Closed and no language.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using BRITEVEX.MultiLanguage.Model;
using Monosyne;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;

namespace BRITEVEX.MultiLanguage.View
{
    [SceneResource("Popups/MultiLanguage/sceneLanguageSelectorPopup@.object", Constructor = ScreenConstructor.Scripted, Version = SceneVersion.V3)]
    public class LanguageSelectorPopup : PopupV3<Unit>, ILanguageSelectorView
    {
        public event Action<UserChoice> ChoiceConfirmed = c => { };

        private readonly LanguageSelectorScrollBuilder _scrollBuilder;
        /// <summary>
        /// Set by Init. HighlightCurrentLanguage and IsCurrentLanguageChosen read its
        /// CurrentLanguage, so Init must run before any cell is initialized or clicked.
        /// </summary>
        private UserLanguages _userLanguages;

        private TableNode _tableNode;
        /// <summary>
        /// The cell currently highlighted. Clicking another cell resets this one to the up state
        /// first.
        /// </summary>
        private LanguageButton _selectedButton;

        public LayoutGroupNode _panelPlaceholder;
        public BitmapTextNode _titleText;
        public BitmapTextNode _description;
        public ButtonNode _closeBtn;
        public ButtonNode _okBtn;
        public BitmapTextNode _ok_btn_txt;

        public LanguageSelectorPopup(
            ContainerNode node,
            IHierarchicContentManager contentManager, 
            LanguageSelectorScrollBuilder scrollBuilder) : base(node, contentManager)
        {
            _scrollBuilder = scrollBuilder;
            _okBtn.Clicked += OnLanguageChanged;
            _closeBtn.Clicked += OnClose;
            // OK starts disabled and becomes enabled only after a language other than the current
            // one is picked.
            OkBtn_Disable();
        }
        
        public void Init(UserLanguages userLanguages)
        {
            _userLanguages = userLanguages;
            SetPanelsView(userLanguages.AvailableLanguages);
        }
        
        private void SetPanelsView(Language[] languages) 
        {
            // The table is built once; later calls only replace its data model. The cache count
            // comes from the length of the first list.
            if (_tableNode == null)
            {
                var dataBinding = _scrollBuilder.CreateBinding(languages.Length, OnButtonCreated);
                _tableNode = _scrollBuilder.Build(_panelPlaceholder, dataBinding, 3);   
            }
            
            // The same value 3 that is used as the column count is passed to the wrapped model.
            _tableNode.DataModel = new WrappedListModel<Language>(languages, 3);

        }

        private void OnButtonCreated(LanguageButton button)
        {
            button.Clicked += OnLangButtonClicked;
            button.Initialized += HighlightCurrentLanguage;
        }

        private void HighlightCurrentLanguage(LanguageButton button)
        {
            // The handler is detached after its first run, so the check applies only to the first
            // language a cell receives.
            button.Initialized -= HighlightCurrentLanguage;
            if (button.ButtonLanguage.Identifier.Equals(_userLanguages.CurrentLanguage.Identifier))
            {
                _selectedButton = button;
                button.LanguageBtn_Enable();
            }
        }

        private void OnLangButtonClicked(LanguageButton button)
        {
            if (_selectedButton != null)
            {
                // The previous highlight is reset before it moves, so the old cell returns to the
                // up state.
                _selectedButton.LanguageBtn_Up();
            }

            _selectedButton = button;
            button.LanguageBtn_Enable();

            ChangeOkBtnState(button.ButtonLanguage);
        }

        private void ChangeOkBtnState(Language chosenLanguage)
        {
            // Example: with the current language en, picking de enables OK, and picking en again
            // disables it.
            if (IsCurrentLanguageChosen(chosenLanguage))
            {
                OkBtn_Disable();
                return;
            }

            OkBtn_Up();
        }

        private bool IsCurrentLanguageChosen(Language chosenLanguage)
        {
            return _userLanguages.CurrentLanguage.Identifier.Equals(chosenLanguage.Identifier);
        }

        private void OnLanguageChanged()
        {
            ChoiceConfirmed(new UserChoice(LanguageSelectorResult.LanguageChanged, _selectedButton.ButtonLanguage));
        }

        private void OnClose()
        {
            // A close carries no language, so the presenter and the tracker receive null.
            ChoiceConfirmed(new UserChoice(LanguageSelectorResult.Closed, null));
        }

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

        /// <summary>
        /// Fields are looked up by scene id before base.InitializeComponents runs, and the
        /// constructor then relies on OkBtn and CloseBtn having been found.
        /// </summary>
        protected override void InitializeComponents()
        {
            _panelPlaceholder = _sceneObject.FindById<LayoutGroupNode>("panelPlaceholder");
            _titleText = _sceneObject.FindById<BitmapTextNode>("titleText");
            _description = _sceneObject.FindById<BitmapTextNode>("description");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _okBtn = _sceneObject.FindById<ButtonNode>("OkBtn");
            _ok_btn_txt = _okBtn.FindById<BitmapTextNode>("ok_btn_txt");
            base.InitializeComponents();
        }
    }
}
