/*
 * Scene-backed view for one tournament card, loaded from the scene resource named in its
 * attribute. InitializeComponents finds each art node by id, and the constructor then builds on
 * them. It measures the item size from the tournamentItem node, adds a web image node for the logo
 * to the icon holder, and forwards the button's Clicked to ButtonClicked. It also initializes the
 * plural resolver from the timer node with the plural_day_ template. The setters write texts,
 * toggle the timer node's visibility, and post "up" or "expired" to the button's state machine.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Resources;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Localization.API.PluralText;

namespace BRITEVEX.Wall.Tournament.UI
{
    [SceneResource("Wall/MainVer2/sceneTournamentItem.object", ScreenConstructor.Common, SceneVersion.V3)]
    public class WallTournamentMessageItem : ScrollItemNode, IWallTournamentMessageItem
    {
        private readonly WebImageNode _tournamentLogoImageNode;
        /// <summary>
        /// Its pattern matches the ids of the six plural_day_ nodes found under the texts node.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";
        private readonly IPluralTextResolver _timerTextResolver;

        #region Art
        /// <summary>
        /// These public art fields are filled by InitializeComponents from the scene, not by the
        /// constructor.
        /// </summary>
        public ControlNode _tournamentItem;
        public ControlNode _tournamentIconHolder;
        public BitmapTextNode _subtitleTxt;
        public BitmapTextNode _headLineTxt;
        public ButtonNode _doBtn;
        public ControlNode _timerToExpire;
        public BitmapTextNode _nameDoBtnTxt;
        public BitmapTextNode _txtExpired;
        public ControlNode _texts;
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;
        #endregion Art

        /// <summary>
        /// Exposes the resolver returned by InitFromArt rather than the injected one, so the
        /// presenter formats text with the instance bound to the art.
        /// </summary>
        public IPluralTextResolver TimerToExpire => _timerTextResolver;

        public event Action Disposing = () => { };
        public event Action ButtonClicked = () => { };

        public WallTournamentMessageItem(AbstractNode node, Monosyne.Content.IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver timerTextResolver)
            : base(node, contentManager)
        {
            // The size is fixed at construction from the art bounds and has no setter.
            ViewItemSize = new Size(_tournamentItem.BoundingRect.Width, _tournamentItem.BoundingRect.Height);
            _tournamentLogoImageNode = new WebImageNode(_tournamentIconHolder.Game, webImageLoader, isAutoLayout: true);
            _tournamentIconHolder.AddChild(_tournamentLogoImageNode);

            _doBtn.Clicked += () =>
            {
                ButtonClicked();
            };

            _timerTextResolver = timerTextResolver.InitFromArt(_timerToExpire, PluralDayTemplate);
        }

        public void SetTournamentLogoUrl(string url)
        {
            _tournamentLogoImageNode.Url = url; 
        }

        public void SetCommonHeadLine(string commonHeadLineText)
        {
            _headLineTxt.TextLineRenderer.Text = commonHeadLineText;
        }

        public void SetCommonSubTitle(string commonSubTitleText)
        {
            _subtitleTxt.TextLineRenderer.Text = commonSubTitleText;
        }

        public void SetButtonName(string buttonNameText)
        {
            _nameDoBtnTxt.TextLineRenderer.Text = buttonNameText;
        }

        public void SetTimerText(string timerText)
        {
            _timerTxt.TextLineRenderer.Text = timerText;
        }

        public void HideTimer()
        {
            _timerToExpire.Hidden = true;
        }

        public void ShowTimer()
        {
            _timerToExpire.Hidden = false;
        }

        public void ShowButtonStateExpired()
        {
            DoBtn_Expired();
        }

        public void ShowButtonStateUp()
        {
            DoBtn_Up();
        }

        /// <summary>
        /// Write-only; true clears the button's Disabled flag and false sets it.
        /// </summary>
        public bool EnableButton
        {
            set => _doBtn.Disabled = !value;
        }

        /// <summary>
        /// Raises Disposing before base disposal so that listeners run while the nodes are still
        /// intact.
        /// </summary>
        public override void Dispose()
        {
            Disposing();
            base.Dispose();
        }

        public Size ViewItemSize { get; }

        /// <summary>
        /// The event names posted here must match the states defined for the button in the scene.
        /// </summary>
        public void DoBtn_Up()
        {
            _doBtn.PostStateMachineEvent("up");
        }

        public void DoBtn_Expired()
        {
            _doBtn.PostStateMachineEvent("expired");
        }

        /// <summary>
        /// The fields must be set before the constructor body runs, because that body reads
        /// _tournamentItem, _tournamentIconHolder, _doBtn and _timerToExpire.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tournamentItem = _sceneObject.FindById<ControlNode>("tournamentItem");
            _tournamentIconHolder = _tournamentItem.FindById<ControlNode>("tournamentIconHolder");
            _subtitleTxt = _tournamentItem.FindById<BitmapTextNode>("SubtitleTxt");
            _headLineTxt = _tournamentItem.FindById<BitmapTextNode>("HeadLineTxt");
            _doBtn = _tournamentItem.FindById<ButtonNode>("doBtn");
            _timerToExpire = _tournamentItem.FindById<ControlNode>("timerToExpire");
            // Ids are searched under their parent nodes: the button texts under the button, and
            // the timer text and plural nodes under the timer, so the scene's nesting must match.
            _nameDoBtnTxt = _doBtn.FindById<BitmapTextNode>("nameDoBtnTxt");
            _txtExpired = _doBtn.FindById<BitmapTextNode>("txtExpired");
            _texts = _timerToExpire.FindById<ControlNode>("texts");
            _timerTxt = _timerToExpire.FindById<BitmapTextNode>("timerTxt");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");

            base.InitializeComponents();
        }

#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        /// <summary>
        /// Each property returns the text currently shown by its plural-form node, as authored in
        /// the art.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();
        public string PluralDayOneText => _plural_day_one.GetVisualText();
        public string PluralDayTwoText => _plural_day_two.GetVisualText();
        public string PluralDayFewText => _plural_day_few.GetVisualText();
        public string PluralDayManyText => _plural_day_many.GetVisualText();
        public string PluralDayOtherText => _plural_day_other.GetVisualText();
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
    }
}
