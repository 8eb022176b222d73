/*
 * The view for the adventures map intro scene. InitializeComponents finds its child nodes in the
 * scene tree by id, and the constructor then wires the two action buttons to public events and
 * builds tables that route customization assets to fixed nodes. _btnLetsGo starts disabled, and
 * ActivateButtons or DeactivateButtons later set both buttons together. Most other public methods
 * post one named event to a single node's scene state machine; WithChangeButton picks the one- or
 * two-button layout and returns the view for chaining. UpdateTimer rewrites the timer text from a
 * remaining TimeSpan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ContentSystem.Scenes;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View.Customization;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;

namespace BRITEVEX.Adventures.View.Map
{
    [SceneResource("Adventures/Map/sceneIntro@.object", ScreenConstructor.Autofac, SceneVersion.Version3)]
    public class AdventuresIntroView : UIControlV3, IAdventuresTimerView, ICustomizableViewItem
    {
        /// <summary>
        /// Maps a graphic asset key to an action that passes the asset stream to AddCustomImage
        /// with one fixed target node. It is filled once in the constructor and returned by
        /// reference through CustomGraphicAssetsHandlers, so callers can still add or replace
        /// entries.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
        /// <summary>
        /// Same routing for text assets: the only key writes its string straight into the multiline
        /// text of _tXTcomplete.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

        /// <summary>
        /// These node fields are assigned only in InitializeComponents. Most are searched under
        /// _bgAnimation, _header, _clock or _buttonsContainer, so those parents must resolve before
        /// their children.
        /// </summary>
        public ControlNode _bgAnimation;
        public ControlNode _header;
        public ContainerNode _bgHolder;
        public MultilineBitmapTextNode _tXTcomplete;
        public ContainerNode _questContainer;
        public ControlNode _clock;
        public ButtonNode _btn_close;
        public ControlNode _buttonsContainer;
        public ContainerNode _bgTimer;
        public BitmapTextNode _txtTimer;
        public ButtonNode _btnLetsGo;
        public ButtonNode _btnChangeDifficulty;

        /// <summary>
        /// Both events start with an empty handler, so the button lambdas can raise them without a
        /// null check even when nothing subscribed.
        /// </summary>
        public event Action<AdventuresIntroView> OnLetsGoClick = a => { };
        public event Action<AdventuresIntroView> OnChangeDifficultyClick = a => { };

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
        public ButtonNode CloseButton => _btn_close;

        public AdventuresIntroView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // The body reads _btnChangeDifficulty and _btnLetsGo directly, so it relies on
            // InitializeComponents having filled those fields before it runs.
            _btnChangeDifficulty.Clicked += () => OnChangeDifficultyClick(this);
            _btnLetsGo.Clicked += () => OnLetsGoClick(this);
            // Only _btnLetsGo is disabled here; _btnChangeDifficulty keeps its scene default until
            // ActivateButtons or DeactivateButtons set both buttons.
            _btnLetsGo.Disabled = true;
            // The lambdas read the node fields when they are invoked, not when the table is built,
            // so they target whatever node the field holds at that moment.
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
            {
                {"chapterSelect", x => x.AddCustomImage(_bgHolder)},
                {"chapterSelect_logo", x => x.AddCustomImage(_questContainer)},
                {"timer_background", x => x.AddCustomImage(_bgTimer)},
            };

            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>
            {
                {"chapterSelect_rewardText", s => _tXTcomplete.TextRenderer.Text = s}
            };
        }

        /// <summary>
        /// true posts "twoButtons" to _buttonsContainer and false posts "oneButton"; returning this
        /// lets a caller chain the layout choice after construction.
        /// </summary>
        public AdventuresIntroView WithChangeButton(bool twoButtons)
        {
            if (twoButtons)
            {
                ButtonsContainer_TwoButtons();
            }
            else
            {
                ButtonsContainer_OneButton();
            }
            return this;
        }

        public void UpdateTimer(TimeSpan seconds)
        {
            // The span's tick count is passed, not its seconds, together with two localized day
            // labels and a pattern whose colons are backslash-escaped, as TimeSpan custom format
            // strings require for literal characters.
            _txtTimer.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(seconds.Ticks, AppResources.Adventures_Map_Timer_Days, AppResources.Adventures_Map_Timer_Day, "hh\\:mm\\:ss");
        }

        public void ActivateButtons()
        {
            _btnLetsGo.Disabled = false;
            _btnChangeDifficulty.Disabled = false;
        }

        public void DeactivateButtons()
        {
            _btnChangeDifficulty.Disabled = true;
            _btnLetsGo.Disabled = true;
        }

        public void BgAnimation_Default()
        {
            _bgAnimation.PostStateMachineEvent("default");
        }

        public void BgAnimation_Move()
        {
            _bgAnimation.PostStateMachineEvent("move");
        }

        public void Header_Default()
        {
            _header.PostStateMachineEvent("default");
        }

        public void Header_Move()
        {
            _header.PostStateMachineEvent("move");
        }

        public void Btn_close_Up()
        {
            _btn_close.PostStateMachineEvent("up");
        }

        public void ButtonsContainer_OneButton()
        {
            _buttonsContainer.PostStateMachineEvent("oneButton");
        }

        public void ButtonsContainer_TwoButtons()
        {
            _buttonsContainer.PostStateMachineEvent("twoButtons");
        }

        public void BtnLetsGo_Up()
        {
            _btnLetsGo.PostStateMachineEvent("up");
        }

        public void BtnChangeDifficulty_Up()
        {
            _btnChangeDifficulty.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // The two top-level nodes come from _sceneObject, and every later lookup is scoped to
            // one of them. The base call comes last, after all fields are set.
            _bgAnimation = _sceneObject.FindById<ControlNode>("BgAnimation");
            _header = _sceneObject.FindById<ControlNode>("Header");
            _bgHolder = _bgAnimation.FindById<ContainerNode>("BgHolder");
            _tXTcomplete = _header.FindById<MultilineBitmapTextNode>("TXTcomplete");
            _questContainer = _header.FindById<ContainerNode>("QuestContainer");
            _clock = _header.FindById<ControlNode>("Clock");
            _btn_close = _header.FindById<ButtonNode>("btn_close");
            _buttonsContainer = _header.FindById<ControlNode>("buttonsContainer");
            _bgTimer = _clock.FindById<ContainerNode>("bgTimer");
            _txtTimer = _clock.FindById<BitmapTextNode>("txtTimer");
            _btnLetsGo = _buttonsContainer.FindById<ButtonNode>("BtnLetsGo");
            _btnChangeDifficulty = _buttonsContainer.FindById<ButtonNode>("BtnChangeDifficulty");

            base.InitializeComponents();
        }
    }
}
