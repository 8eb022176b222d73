/*
 * Shows the album end countdown from a scene object. It finds the timer node, its text node and
 * six plural day text nodes, and hands the container of those plural nodes to a plural text
 * resolver at construction. SetActive toggles visibility and posts showTimer or hideTimer to the
 * timer node's state machine. SetTimer writes a ready string into the timer text. The
 * PluralDay*Text properties expose the text drawn in the art for each plural form.
 */
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    [SceneResource("SlotoCardsVer2/Album/Icons/sceneSCAlbumTimer.object", ScreenConstructor.ExtJson)]
    public class AlbumEndTimerView : UIControlV3, IAlbumEndTimerView, ITimerView
    {
        /// <summary>
        /// Template passed with _texts to the plural resolver; it follows the same pattern as the
        /// plural_day_* node ids found in InitializeComponents, such as plural_day_one.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";

        public ControlNode _albumTimer;
        public ContainerNode _albumTimerTxt_loc;
        public ContainerNode _texts;
        public BitmapTextNode _albumTimerTxt;
        public BitmapTextNode _plural_day_other;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_zero;

        public IPluralTextResolver PluralTextResolver { get; }

        public AlbumEndTimerView(ContainerNode rootNode, IHierarchicContentManager contentManager,
            IPluralTextResolver textResolver) : base(rootNode, contentManager)
        {
            // Reads _texts, so it depends on InitializeComponents having assigned it before this
            // constructor body runs; the property keeps the resolver returned by InitFromArt, not
            // textResolver itself.
            PluralTextResolver = textResolver.InitFromArt(_texts, PluralDayTemplate);
        }

        protected override void Dispose(bool disposing)
        {
            // The view is removed from its parent only on explicit disposal, not on the finalizer
            // path, and before the base class releases its own resources.
            if (disposing)
                this.DetachFromParent();
            base.Dispose(disposing);
        }

        public void SetActive(bool active)
        {
            // Visibility and timer state change together: true unhides and posts showTimer, false
            // hides and posts hideTimer.
            Hidden = !active;
            if (active)
                AlbumTimer_ShowTimer();
            else
                AlbumTimer_HideTimer();
        }

        /// <summary>
        /// The string is shown as given; no formatting happens here.
        /// </summary>
        public void SetTimer(string timerStr) => _albumTimerTxt.TextLineRenderer.Text = timerStr;

        public void AlbumTimer_ShowTimer() => _albumTimer.PostStateMachineEvent("showTimer");

        public void AlbumTimer_HideTimer() => _albumTimer.PostStateMachineEvent("hideTimer");

        protected override void InitializeComponents()
        {
            // Each lookup searches under the node found just before it, so order matters: _texts
            // and _albumTimerTxt depend on _albumTimerTxt_loc, which depends on _albumTimer.
            _albumTimer = _sceneObject.FindById<ControlNode>("albumTimer");
            _albumTimerTxt_loc = _albumTimer.FindById<ContainerNode>("albumTimerTxt_loc");
            _texts = _albumTimerTxt_loc.FindById<ContainerNode>("texts");
            _albumTimerTxt = _albumTimerTxt_loc.FindById<BitmapTextNode>("albumTimerTxt");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each of these returns the visible text of its art node, so the plural words come from
        /// the scene, not from code.
        /// </summary>
        public string PluralDayOtherText => TextHelpers.GetVisualText(_plural_day_other);

        public string PluralDayManyText => TextHelpers.GetVisualText(_plural_day_many);

        public string PluralDayFewText => TextHelpers.GetVisualText(_plural_day_few);

        public string PluralDayTwoText => TextHelpers.GetVisualText(_plural_day_two);

        public string PluralDayOneText => TextHelpers.GetVisualText(_plural_day_one);

        public string PluralDayZeroText => TextHelpers.GetVisualText(_plural_day_zero);
    }
}
