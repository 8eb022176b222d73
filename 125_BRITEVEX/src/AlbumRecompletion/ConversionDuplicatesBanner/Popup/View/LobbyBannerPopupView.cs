/*
 * Lobby banner popup view loaded from a scene resource: it finds its background, timer and
 * plural-day text nodes by id, places a web image node inside the dynamic background, and shows a
 * downloaded background and a timer string. SetBg returns a task that finishes when the image load
 * ends, and the plural-day properties read back the texts set in the scene.
 */
using System;
using ContentSystem.Scenes;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.Timer.View;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Popup.View
{
    [SceneResource("SlotoCardsVer2/Popups/RecompletionBanner/sceneConversionBanner@.object",
        ScreenConstructor.Forced,
        SceneVersion.Scene2)]
    public class LobbyBannerPopupView : UIControlV3, ILobbyBannerPopupView, ITimerView
    {
        /// <summary>
        /// Starts with an empty handler so raising the event never needs a null check.
        /// </summary>
        public event Action ShowMeClicked = () => { };
        private readonly WebImageNode _bgNode;

        #region Controls

        /// <summary>
        /// These public fields are filled from the scene by InitializeComponents and stay null
        /// until it runs.
        /// </summary>
        public ControlNode _defaultBackground = null;
        public ControlNode _dynamicBackground = null;
        public ControlNode _timer = null;
        public BitmapTextNode _txtTimer = null;
        public ControlNode _texts = null;
        public BitmapTextNode _plural_day_zero = null;
        public BitmapTextNode _plural_day_one = null;
        public BitmapTextNode _plural_day_two = null;
        public BitmapTextNode _plural_day_few = null;
        public BitmapTextNode _plural_day_many = null;
        public BitmapTextNode _plural_day_other = null;

        #endregion
        public LobbyBannerPopupView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            IWebImageLoader loader) : base(node, contentManager)
        {
            
            // Relies on _dynamicBackground already being found when the base constructor returns,
            // since it is read here.
            _bgNode = new WebImageNode(_sceneObject.Game, loader, true);
            _dynamicBackground.AddChild(_bgNode);
        }

        public System.Threading.Tasks.Task<Unit> SetBg(string bgUrl)
        {
            if (string.IsNullOrEmpty(bgUrl))
            {
                return System.Threading.Tasks.Task.FromResult(Unit.Nothing);
            }
            // For a non-empty URL the task finishes on the node's Loaded event whether or not that
            // event reports success; TrySetResult ignores any later Loaded raises.
            var tcs =
                new System.Threading.Tasks.TaskCompletionSource<Unit>();
            // The handler is attached before Url is set, so a load that completes during the
            // assignment still finishes the task.
            _bgNode.Loaded += success =>
            {
                tcs.TrySetResult(Unit.Nothing);
            };
            _bgNode.Url = bgUrl;
            return tcs.Task;
        }

        public void SetTimer(string timerStr)
        {
           _txtTimer.TextLineRenderer.Text = timerStr;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // On explicit disposal the control detaches from its parent node before the base
                // class disposes it.
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponents()
        {
            _defaultBackground = _sceneObject.FindById<ControlNode>("defaultBackground");
            _dynamicBackground = _sceneObject.FindById<ControlNode>("dynamicBackground");
            _timer = _sceneObject.FindById<ControlNode>("timer");
            // txtTimer and texts are searched under timer, and the plural nodes under texts, so
            // these lookups must run in this order.
            _txtTimer = _timer.FindById<BitmapTextNode>("txtTimer");
            _texts = _timer.FindById<ControlNode>("texts");
            _plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            base.InitializeComponents();
        }

        public string PluralDayZeroText => _plural_day_zero.GetVisualText();
        public string PluralDayOneText => _plural_day_one.GetVisualText();
        public string PluralDayTwoText => _plural_day_two.GetVisualText();
        public string PluralDayFewText => _plural_day_few.GetVisualText();
        public string PluralDayManyText => _plural_day_many.GetVisualText();
        public string PluralDayOtherText => _plural_day_other.GetVisualText();
    }
}
