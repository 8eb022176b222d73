/*
 * Shows a speech balloon whose text is set from code, and reads a fixed set of greeting phrases
 * from hidden text nodes in the same scene so callers can pick one. InitializeComponents resolves
 * the balloon, its texts container, the display node and seven phrase nodes. The constructor then
 * reads each phrase once into the array that GetSpeechBalloonTexts returns. Showing and hiding go
 * through state machine events on the balloon control.
 */
using ContentSystem.Scenes;
using Lang;
using SF.Common.Bootstrap;
using SF.Common.Localization.Interaction;
using BRITEVEX.Viper.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.ClansMascot.Character.View.Controllers;
using BRITEVEX.ClansMascot.UserInterface.Components;
using System.Threading.Tasks;
using BRITEVEX.ClansMascot.Contracts;

namespace BRITEVEX.ClansMascot.Character.View
{
    [SceneResource(path: "ClansMascot/Main/sceneSpeechBalloon.object", screenConstructor: ScreenConstructor.NESTED, SceneVersion.V1)]
    public class ClansMascotSpeechBalloonView: UIControlV3, IClansMascotSpeechBalloonView
    {
        public ControlNode _speechBalloon;

        public ContainerNode _texts;

        public MultilineBitmapTextNode _speechBalloonTxt;

        public MultilineBitmapTextNode _get_some_wins;

        public MultilineBitmapTextNode _happy_to_be_here;

        public MultilineBitmapTextNode _best_clan_ever;

        public MultilineBitmapTextNode _howdy;

        public MultilineBitmapTextNode _spinning_time;

        public MultilineBitmapTextNode _heya_partner;

        public MultilineBitmapTextNode _good_to_see_you;

        /// <summary>
        /// Holds the phrase strings as read at construction, in constructor order. The same array
        /// instance is returned on every access, so a caller that writes into it changes what later
        /// callers see.
        /// </summary>
        private readonly string[] _getSpeechBalloonTexts;

        public ClansMascotSpeechBalloonView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // Each property getter runs here exactly once, after InitializeComponents has resolved
            // the phrase nodes, so the array keeps the text the nodes showed at this moment; for
            // example, index 2 holds the best_clan_ever text.
            _getSpeechBalloonTexts = new[]
            {
                GetSomeWinsText,
                HappyToBeHereText,
                BestClanEverText,
                HowdyText,
                SpinningTimeText,
                HeyaPartnerText,
                GoodToSeeYouText
            };
        }

        public AbstractNode GetView => this;

        public string[] GetSpeechBalloonTexts => _getSpeechBalloonTexts;

        public Task ShowSpeechBalloon()
        {
            return _speechBalloon.PostStateMachineEventAsync("showBalloon");
        }

        public void ShowSpeechBalloonText(string text)
        {
            _speechBalloonTxt.TextRenderer.Text = text;
        }

        /// <summary>
        /// Puts the best_clan_ever phrase into the display node, then starts the show transition
        /// without awaiting the returned task, so this method returns before the animation
        /// finishes.
        /// </summary>
        public void ShowSpeechBalloonWithTutorialText()
        {
            _speechBalloonTxt.TextRenderer.Text = BestClanEverText;
            ShowSpeechBalloon();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }
            base.Dispose(disposing);
        }

        public void SpeechBalloon_HideBalloon()
        {
            _speechBalloon.PostStateMachineEvent("hideBalloon");
        }

        public void SpeechBalloon_ShowBalloon()
        {
            _speechBalloon.PostStateMachineEvent("showBalloon");
        }


        protected override void InitializeComponents()
        {
            _speechBalloon = _sceneObject.FindById<ControlNode>("speechBalloon");
            _texts = _speechBalloon.FindById<ContainerNode>("texts");
            // The display node is searched under the balloon, but the seven phrase nodes are
            // searched under _texts, so _texts must be resolved before them.
            _speechBalloonTxt = _speechBalloon.FindById<MultilineBitmapTextNode>("speechBalloonTxt");
            _get_some_wins = _texts.FindById<MultilineBitmapTextNode>("get_some_wins");
            _happy_to_be_here = _texts.FindById<MultilineBitmapTextNode>("happy_to_be_here");
            _best_clan_ever = _texts.FindById<MultilineBitmapTextNode>("best_clan_ever");
            _howdy = _texts.FindById<MultilineBitmapTextNode>("howdy");
            _spinning_time = _texts.FindById<MultilineBitmapTextNode>("spinning_time");
            _heya_partner = _texts.FindById<MultilineBitmapTextNode>("heya_partner");
            _good_to_see_you = _texts.FindById<MultilineBitmapTextNode>("good_to_see_you");
            base.InitializeComponents();
        }

        /// <summary>
        /// Reads the node's visual text on every access rather than caching it; only the
        /// constructor's array keeps a snapshot.
        /// </summary>
        public string GetSomeWinsText => _get_some_wins.GetVisualText();

        public string HappyToBeHereText => _happy_to_be_here.GetVisualText();

        public string BestClanEverText => _best_clan_ever.GetVisualText();

        public string HowdyText => _howdy.GetVisualText();

        public string SpinningTimeText => _spinning_time.GetVisualText();

        public string HeyaPartnerText => _heya_partner.GetVisualText();

        public string GoodToSeeYouText => _good_to_see_you.GetVisualText();
    }
}
