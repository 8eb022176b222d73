/*
 * One cell of the language table, loaded from a scripted scene resource. SetData stores the
 * language, shows its display name and raises Initialized. A click on the inner button raises
 * Clicked only once a language is set. The LanguageBtn_ methods post named events to the button's
 * state machine, which the popup uses to mark the selected cell.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.MultiLanguage.Model;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;

namespace BRITEVEX.MultiLanguage.View
{
    [SceneResource("Popups/MultiLanguage/sceneLanguageButton.object", Constructor = ScreenConstructor.Scripted, Version = SceneVersion.V3)]
    public class LanguageButton : ScrollItemNode, IDataView<Language>
    {
        public Language ButtonLanguage { get; private set; }
        /// <summary>
        /// Both events start with an empty handler, so raising them never needs a null check.
        /// </summary>
        public event Action<LanguageButton> Clicked = c => { };
        public event Action<LanguageButton> Initialized = c => { };

        public ButtonNode _languageBtn;
        public BitmapTextNode _btnText;

        public LanguageButton(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // _languageBtn must already be set by InitializeComponents when this body runs, or the
            // subscription fails.
            _languageBtn.Clicked += OnButtonClick;
        }
        
        public void SetData(Language model, int tag)
        {
            SetLanguage(model);
            Initialized(this);
        }

        private void SetLanguage(Language language)
        {
            ButtonLanguage = language;
            _btnText.TextLineRenderer.Text = language.DisplayName;
        }

        private void OnButtonClick()
        {
            // Clicks before SetData are dropped, so listeners never receive a cell without a
            // language.
            if (ButtonLanguage != null)
            {
                Clicked(this);
            }
        }

        public void LanguageBtn_NoSoundHover()
        {
            _languageBtn.PostStateMachineEvent("noSoundHover");
        }

        public void LanguageBtn_YesSoundHover()
        {
            _languageBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void LanguageBtn_Up()
        {
            _languageBtn.PostStateMachineEvent("up");
        }

        public void LanguageBtn_Enable()
        {
            _languageBtn.PostStateMachineEvent("enable");
        }

        protected override void InitializeComponents()
        {
            _languageBtn = _sceneObject.FindById<ButtonNode>("languageBtn");
            _btnText = _languageBtn.FindById<BitmapTextNode>("btnText");
            

            base.InitializeComponents();
        }
    }
}
