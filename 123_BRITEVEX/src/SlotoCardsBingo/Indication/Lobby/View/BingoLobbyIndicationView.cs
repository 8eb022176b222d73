/*
 * Scene-backed lobby bottom-bar bingo icon. InitializeComponents locates the button, the timer and
 * the plural day text nodes by id. The control then turns button clicks into the IconClicked
 * event, shows countdown text and switches the button between up and disabled states. The six
 * plural properties read the text the scene shows for each day word, which the presenter uses to
 * build its plural resolver.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsBingo.Indication.Lobby.View
{
    /// <summary>
    /// The scene resource path names the object file whose node tree InitializeComponents searches.
    /// </summary>
    [SceneResource("BottomBar/Icons/sceneBingoIcon.object")]
    public class BingoLobbyIndicationView : UIControlV3, IBingoLobbyIndicationView
    {
        /// <summary>
        /// Starting with an empty handler lets OnIconBtnClicked raise the event with no null check.
        /// </summary>
        public event Action IconClicked = () => { };

        /// <summary>
        /// These public fields are null until InitializeComponents runs, so callers must wait until
        /// the control is initialized.
        /// </summary>
        public ButtonNode _iconBtn;
        public SpriteNode _defaultIcon;
        public ContainerNode _timerContainer;
        public BitmapTextNode _txtBingo;
        public BitmapTextNode _txtTimer;
        public ContainerNode _texts;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;

        /// <summary>
        /// Passed to the plural text resolver, which reads the day wording from the nodes inside
        /// it.
        /// </summary>
        public ContainerNode TimerContainer => _timerContainer;

        public BingoLobbyIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(
            rootNode, contentManager)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _iconBtn.Clicked += OnIconBtnClicked;
        }

        protected override void OnDeinitialize()
        {
            _iconBtn.Clicked -= OnIconBtnClicked;
            // Detach runs before base deinitialization so the node leaves its parent while the
            // control is still set up.
            Detach();
            base.OnDeinitialize();
        }

        public void SetTimeLeft(string timeLeft)
        {
            _txtTimer.TextLineRenderer.Text = timeLeft;
        }

        public void ShowIcon(bool visible)
        {
            // Hides or shows the whole control, whereas EnableIcon only toggles the timer and the
            // button state.
            Visible = visible;
        }

        public void EnableIcon(bool enable)
        {
            // Disabling hides the countdown and sends the button the "disabled" state event;
            // enabling shows it and sends "up".
            _timerContainer.Visible = enable;

            if (enable)
            {
                IconBtn_Up();
            }
            else
            {
                IconBtn_Disabled();
            }
        }

        public void ShowTooltip()
        {
        }

        public void Detach()
        {
            this.DetachFromParent();
        }

        private void OnIconBtnClicked()
        {
            IconClicked();
        }

        public void IconBtn_Up()
        {
            _iconBtn.PostStateMachineEvent("up");
        }

        public void IconBtn_Disabled()
        {
            _iconBtn.PostStateMachineEvent("disabled");
        }

        /// <summary>
        /// The lookups are nested: IconBtn under the scene object; defaultIcon, timerContainer and
        /// txtBingo under the button; txtTimer and texts under timerContainer; and the plural nodes
        /// under texts. The base call runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconBtn = _sceneObject.FindById<ButtonNode>("IconBtn");
            _defaultIcon = _iconBtn.FindById<SpriteNode>("defaultIcon");
            _timerContainer = _iconBtn.FindById<ContainerNode>("timerContainer");
            _txtBingo = _iconBtn.FindById<BitmapTextNode>("txtBingo");
            _txtTimer = _timerContainer.FindById<BitmapTextNode>("txtTimer");
            _texts = _timerContainer.FindById<ContainerNode>("texts");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property returns the text the scene renders for that plural category node.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();

        public string PluralDayOneText => _plural_day_one.GetVisualText();

        public string PluralDayTwoText => _plural_day_two.GetVisualText();

        public string PluralDayFewText => _plural_day_few.GetVisualText();

        public string PluralDayManyText => _plural_day_many.GetVisualText();

        public string PluralDayOtherText => _plural_day_other.GetVisualText();
    }
}
