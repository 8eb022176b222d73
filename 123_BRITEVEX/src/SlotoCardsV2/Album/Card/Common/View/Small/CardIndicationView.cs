/*
 * Shows the badges and the duplicate counter that sit over a small card. SetData spreads one
 * CardIndicationViewData across several setters. Most badges change state when a named event is
 * posted to that badge node's state machine, while the counter, new and clans badges are toggled
 * directly through Hidden. InitializeComponents resolves the nodes by id, looking up the two text
 * nodes inside their parent nodes. When disposing, Dispose detaches the view from its parent
 * before base cleanup.
 */
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Small
{
    /// <summary>
    /// Two scene files are listed for version V1, and the SceneResource attribute names the first
    /// of them.
    /// </summary>
    [MultiSceneResource(SceneVersion.V1, "SlotoCardsVer2/CardSmallIndication/sceneSCSmallCardIndication.object",
        "SlotoCardsVer2/CardSmallIndicationOld/sceneSCSmallCardIndicationOld.object")]
    [SceneResource("SlotoCardsVer2/CardSmallIndication/sceneSCSmallCardIndication.object", ScreenConstructor.Viper,
        SceneVersion.V1)]
    public class CardIndicationView : UIControlV3, ICardIndicationView
    {
        public ControlNode _duplicate;
        public ControlNode _newBadge;
        public ControlNode _bingoBadge;
        public ControlNode _limitedShinyBadge;
        public ControlNode _shinyBadge;
        public ControlNode _clansBadge;
        public BitmapTextNode _sendNumber;
        public BitmapTextNode _indication_newBingo_txt;

        public CardIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public AbstractNode Node => this;

        /// <summary>
        /// Each call sets every badge and the counter, so nothing shown for earlier data survives a
        /// new SetData call.
        /// </summary>
        public void SetData(CardIndicationViewData viewData)
        {
            SetBingoIndication(viewData.BingoIndicationType);
            SetNewIndicationEnabled(viewData.IsNew, viewData.IsClans);
            SetCounterEnabled(viewData.CounterIndicationEnabled);
            SetCardsCount(viewData.CardsCount);
            SetPossibleShiny(viewData.PossibleShinyIndication);
            SetLimited(viewData.IsLimited);
        }

        private void SetBingoIndication(BingoCardIndicationType bingoIndicationType)
        {
            // Pending posts showNew and Collected posts show. None, and any other value, falls to
            // default and hides the badge.
            switch (bingoIndicationType)
            {
                case BingoCardIndicationType.Pending:
                    BingoBadge_ShowNew();
                    break;

                case BingoCardIndicationType.Collected:
                    BingoBadge_Show();
                    break;

                case BingoCardIndicationType.None:
                default:
                    BingoBadge_Hide();
                    break;
            }
        }

        /// <summary>
        /// The count arrives already formatted as a string and is written even when the counter is
        /// hidden.
        /// </summary>
        private void SetCardsCount(string count)
        {
            _sendNumber.TextLineRenderer.Text = count;
        }

        private void SetPossibleShiny(bool possibleShiny)
        {
            if (possibleShiny)
            {
                ShinyBadge_ShowShinyInd();
            }
            else
            {
                ShinyBadge_HideShiny();
            }
        }

        private void SetLimited(bool limited)
        {
            if (limited)
            {
                LimitedShinyBadge_Show();
            }
            else
            {
                LimitedShinyBadge_Hide();
            }
        }

        private void SetCounterEnabled(bool enabled)
        {
            _duplicate.Hidden = !enabled;
        }

        /// <summary>
        /// Both badges are hidden first, so at most one can show. For example, enabled true with
        /// isClans true shows only the clans badge, enabled true with isClans false shows only the
        /// new badge, and enabled false leaves both hidden.
        /// </summary>
        private void SetNewIndicationEnabled(bool enabled, bool isClans)
        {
            _newBadge.Hidden = true;
            _clansBadge.Hidden = true;
            if (isClans)
            {
                _clansBadge.Hidden = !enabled;
            }
            else
            {
                _newBadge.Hidden = !enabled;
            }
        }

        /// <summary>
        /// Detaching runs only when disposing is true, and base disposal runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.DetachFromParent();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each helper here posts one fixed event name to one badge node, and a badge's visible
        /// state follows the last event posted to it.
        /// </summary>
        public void BingoBadge_Hide()
        {
            _bingoBadge.PostStateMachineEvent("hide");
        }

        public void BingoBadge_Show()
        {
            _bingoBadge.PostStateMachineEvent("show");
        }

        public void BingoBadge_ShowNew()
        {
            _bingoBadge.PostStateMachineEvent("showNew");
        }

        public void LimitedShinyBadge_Hide()
        {
            _limitedShinyBadge.PostStateMachineEvent("hide");
        }

        public void LimitedShinyBadge_Show()
        {
            _limitedShinyBadge.PostStateMachineEvent("show");
        }

        public void ShinyBadge_HideShiny()
        {
            _shinyBadge.PostStateMachineEvent("hideShiny");
        }

        /// <summary>
        /// The tooltip events are posted only through these public helpers, because SetData never
        /// triggers them.
        /// </summary>
        public void ShinyBadge_ShowShinyTooltip()
        {
            _shinyBadge.PostStateMachineEvent("showShinyTooltip");
        }

        public void ShinyBadge_ShowShinyIndTooltip()
        {
            _shinyBadge.PostStateMachineEvent("showShinyIndTooltip");
        }

        public void ShinyBadge_ShowShinyInd()
        {
            _shinyBadge.PostStateMachineEvent("showShinyInd");
        }

        /// <summary>
        /// _sendNumber is searched under _duplicate and _indication_newBingo_txt under _bingoBadge,
        /// so those parent nodes must be assigned first. All lookups finish before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _duplicate = _sceneObject.FindById<ControlNode>("duplicate");
            _newBadge = _sceneObject.FindById<ControlNode>("NewBadge");
            _bingoBadge = _sceneObject.FindById<ControlNode>("BingoBadge");
            _limitedShinyBadge = _sceneObject.FindById<ControlNode>("LimitedShinyBadge");
            _shinyBadge = _sceneObject.FindById<ControlNode>("ShinyBadge");
            _clansBadge = _sceneObject.FindById<ControlNode>("clansBadge");
            _sendNumber = _duplicate.FindById<BitmapTextNode>("SendNumber");
            _indication_newBingo_txt = _bingoBadge.FindById<BitmapTextNode>("indication_newBingo_txt");
            base.InitializeComponents();
        }
    }
}
