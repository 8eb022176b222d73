/*
 * Shows the badge and counter overlays for a big card. SetData takes one CardIndicationViewData
 * and turns each of its fields into a Hidden flag, a text value or a named event posted to a badge
 * node's state machine. The badge and text nodes are looked up by id in InitializeComponents, so
 * they must be resolved before SetData or any badge method runs. The public badge methods each
 * post a single event and can also be called directly, outside SetData.
 */
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using SF.Common.UI;
using SF.Common.UI.Animations;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Big
{
    [SceneResource("SlotoCardsVer2/CardBigIndication/sceneSCBigCardIndication.object")]
    public class BigCardIndicationView : UIControlV3, ICardIndicationView
    {
        /// <summary>
        /// Filled by InitializeComponents from scene ids and null until then, as are the other node
        /// fields below.
        /// </summary>
        public ControlNode _newBadge = null;
        public ControlNode _duplicate = null;
        public ControlNode _bingoBadge = null;
        public ControlNode _limitedShinyBadge = null;
        public ControlNode _shinyBadge = null;

        public BitmapTextNode _sendNumber = null;
        public BitmapTextNode _indication_newBingo_txt = null;

        public BigCardIndicationView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }
            
        public AbstractNode Node => this;

        /// <summary>
        /// Every field of viewData is applied on each call, so a later call overwrites all six
        /// indications rather than only the ones that changed.
        /// </summary>
        public void SetData(CardIndicationViewData viewData)
        {
          
            SetBingoIndication(viewData.BingoIndicationType);
            SetNewIndicationEnabled(viewData.IsNew);
            SetCounterEnabled(viewData.CounterIndicationEnabled);
            SetCardsCount(viewData.CardsCount);
            PossibleShinyIndication(viewData.PossibleShinyIndication);
            SetLimited(viewData.IsLimited);
        }

        private void SetBingoIndication(BingoCardIndicationType bingoIndicationType)
        {
            // Pending posts "showNew", Collected posts "show", and any other value, including
            // None, posts "hide".
            switch (bingoIndicationType)
            {
                case BingoCardIndicationType.Pending:
                    BingoBadge_ShowNew();
                    break;
                case BingoCardIndicationType.Collected:
                    BingoBadge_Show();
                    break;
                default:
                    BingoBadge_Hide();
                    break;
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

        private void PossibleShinyIndication(bool possibleShiny)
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

        /// <summary>
        /// The count string is shown exactly as given. The SendNumber text sits inside the
        /// duplicate node, so it can only be seen while SetCounterEnabled(true) is in effect.
        /// </summary>
        private void SetCardsCount(string count)
        {
            _sendNumber.TextLineRenderer.Text = count;
        }

        private void SetCounterEnabled(bool enabled)
        {
            _duplicate.Hidden = !enabled;
        }

        /// <summary>
        /// The Hidden flag is the inverse of the flag passed in, so true shows the badge and false
        /// hides it; _duplicate is toggled the same way.
        /// </summary>
        private void SetNewIndicationEnabled(bool enabled)
        {
            _newBadge.Hidden = !enabled;
        }
       
        /// <summary>
        /// When disposing, the view is detached from its parent node before base cleanup. On the
        /// finalizer path, with disposing false, only base cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DetachFromParent();
            }

            base.Dispose(disposing);
        }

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
        /// SetData never posts the two tooltip events, so they only take effect through direct
        /// calls.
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
        /// The top-level badges are searched in the whole scene, but SendNumber and
        /// indication_newBingo_txt are searched under their parent badges. Those parents must
        /// therefore be found first, or the nested lookups run on a null node.
        /// base.InitializeComponents runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _newBadge = _sceneObject.FindById<ControlNode>("NewBadge");
            _duplicate = _sceneObject.FindById<ControlNode>("duplicate");
            _bingoBadge = _sceneObject.FindById<ControlNode>("BingoBadge");
            _limitedShinyBadge = _sceneObject.FindById<ControlNode>("LimitedShinyBadge");
            _shinyBadge = _sceneObject.FindById<ControlNode>("ShinyBadge");
            _sendNumber = _duplicate.FindById<BitmapTextNode>("SendNumber");
            _indication_newBingo_txt = _bingoBadge.FindById<BitmapTextNode>("indication_newBingo_txt");
            base.InitializeComponents();
        }
    }
}
