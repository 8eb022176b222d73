/*
 * Header for an active set. It turns the set's finished and branded flags into one of four scene
 * states, writes the reward text while the set is unfinished and updates the percent badge.
 * Branded sets also get a logo image, and qualifying branded sets get a clickable logo. UpdateData
 * runs the base logo update and then these steps. WithExtraBadge must be called before the first
 * UpdateData, because the badge update reads that field without a null check. Logo clicks come out
 * through BrandedSetLogoClicked with the set id.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Shared.Collectibles;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Shared.Common;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.TextResources;

namespace BRITEVEX.SlotoCards.Set.UI
{
    [SceneResource("SlotoCards/Set/sceneSetHeader@.object", ScreenConstructor.V3)]
    public class SlotoCardsSetHeader : SlotoCardsSetHeaderBase
    {
        /// <summary>
        /// Branded rewards at or above this value switch from comma-separated digits to the short
        /// number format. The comparison is made in float.
        /// </summary>
        private const float MinBrandedRoundedValue = 10000000000;
        private const int BrandedRewardFractionDigits = 1;
        /// <summary>
        /// Holds the handler currently attached to the empty button, so that the same delegate can
        /// be detached later.
        /// </summary>
        private Action _logoClickedAction;

        public event Action<int> BrandedSetLogoClicked = a => { };

        private readonly NumberShortFormatter _numberFormatter;
        private SlotoCardsSetExtraBadge _extraBadge;
        private WebImageNode _brandedHeaderImageNode;

        public ControlNode _setHeader;
        public ButtonNode _emptyBtn;
        public ContainerNode _logoContainer;
        public RenderTargetNode _amount;
        public ContainerNode _benefitPlace;
        public ContainerNode _brandedLogoHolder;
        public BitmapTextNode _amountTxt;

        public SlotoCardsSetHeader(ContainerNode rootNode,
            IHierarchicContentManager contentManager,
            WebImageLoader webImageLoader,
            NumberShortFormatter numberFormatter,
            SlotoCardsUrlResolver slotoCardsUrlResolver) : base(rootNode, contentManager, webImageLoader, slotoCardsUrlResolver)
        {
            _numberFormatter = numberFormatter;
        }

        public override void UpdateData(SetModel setModel)
        {
            base.UpdateData(setModel);
            UpdateSetStatus(setModel);
            UpdateExtraBadge(setModel);
            UpdateBrandedHeaderImage(setModel);
            UpdateLogoHandlers(setModel);
        }

        public void EnableLogoClick(int setId)
        {
            EmptyBtn_Up();
            // Detaches the earlier handler before attaching a new one for this set id, so repeated
            // updates leave only one subscription. On the first call the field is null, and
            // removing null from an event does nothing.
            _emptyBtn.Clicked -= _logoClickedAction;
            _logoClickedAction = () => OnBrandedSetLogoClicked(setId);
            _emptyBtn.Clicked += _logoClickedAction;
        }

        public void DisableLogoClick()
        {
            _emptyBtn.Clicked -= _logoClickedAction;
            EmptyBtn_Dis();
        }

        private void UpdateLogoHandlers(SetModel setModel)
        {
            // The logo is clickable only for a branded set whose album and set id both belong to
            // the second collection. Every other set gets the disabled button state.
            if (setModel.IsBranded
                && CollectiblesSettings.SecondCollection.HasAlbumId(setModel.AlbumId)
                && CollectiblesSettings.SecondCollection.HasBrandedSetId(setModel.Id))
            {
                EnableLogoClick(setModel.Id);
                return;
            }

            DisableLogoClick();
        }

        private void UpdateBrandedHeaderImage(SetModel setModel)
        {
            // Non-branded sets return here without touching the node, so a node and URL set by an
            // earlier branded update stay in place.
            if (!setModel.IsBranded)
            {
                return;
            }

            if (_brandedHeaderImageNode == null)
            {
                // Created once and kept under the branded logo holder. Later updates only change
                // its URL.
                _brandedHeaderImageNode =
                    new WebImageNode(Game, WebImageLoader, true) {SuppressEarlyClean = true};
                _brandedLogoHolder.AddChild(_brandedHeaderImageNode);
            }

            _brandedHeaderImageNode.Url =
                SlotoCardsUrlResolver.GetBrandedSetLogoUrl(setModel.TitleLogoUrlTemplate, setModel.IsFinished);
        }

        public SlotoCardsSetHeader WithExtraBadge(SlotoCardsSetExtraBadge badge)
        {
            _extraBadge = badge;
            _benefitPlace.AddChild(_extraBadge);
            return this;
        }

        private void UpdateSetStatus(SetModel setModel)
        {
            if (setModel.IsFinished)
            {
                SetCompleted(setModel);
            }
            else
            {
                SetInProgress(setModel);
            }
        }

        private void SetCompleted(SetModel setModel)
        {
            if (setModel.IsBranded)
            {
                SetHeader_BrandedCompleted();
            }
            else
            {
                SetHeader_RegularCompleted();
            }
        }

        private void SetInProgress(SetModel setModel)
        {
            if (setModel.IsBranded)
            {
                SetHeader_BrandedActive();
            }
            else
            {
                SetHeader_RegularActive();
            }

            // The reward text is written only for unfinished sets. A finished set keeps whatever
            // text it last had.
            SetWinAmount(setModel);
        }

        private void UpdateExtraBadge(SetModel setModel)
        {
            _extraBadge.UpdateData(setModel);
        }

        private void SetWinAmount(SetModel setModel)
        {
            // Example: a branded reward of 25,000,000,000 meets the threshold and is shortened
            // with one fraction digit. A non-branded reward of the same size stays
            // comma-separated.
            var rewardInString = setModel.Reward.ToCommaSeparatedString();
            if (setModel.IsBranded && setModel.Reward >= MinBrandedRoundedValue)
            {
                rewardInString = _numberFormatter.WithFraction(BrandedRewardFractionDigits)
                    .ToShortFormat(setModel.Reward);
            }

            _amountTxt.TextLineRenderer.Text = string.Format(AppResources.SlotoCards_SetReward, rewardInString);
        }

        private void OnBrandedSetLogoClicked(int setId)
        {
            BrandedSetLogoClicked(setId);
        }

        protected override ContainerNode LogoContainer => _logoContainer;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Detaches the logo handler after the base dispose and posts the disabled state to the
            // button.
            DisableLogoClick();
        }

        /// <summary>
        /// These public methods post named events to the header's and button's scene state
        /// machines. UpdateSetStatus chooses among the four header states.
        /// </summary>
        public void SetHeader_RegularActive()
        {
            _setHeader.PostStateMachineEvent("RegularActive");
        }

        public void SetHeader_RegularCompleted()
        {
            _setHeader.PostStateMachineEvent("RegularCompleted");
        }

        public void SetHeader_BrandedActive()
        {
            _setHeader.PostStateMachineEvent("BrandedActive");
        }

        public void SetHeader_BrandedCompleted()
        {
            _setHeader.PostStateMachineEvent("BrandedCompleted");
        }

        public void EmptyBtn_Up()
        {
            _emptyBtn.PostStateMachineEvent("up");
        }

        public void EmptyBtn_Dis()
        {
            _emptyBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// The child nodes are looked up under SetHeader, and AmountTxt under Amount, so each
        /// parent is found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _setHeader = _sceneObject.FindById<ControlNode>("SetHeader");
            _emptyBtn = _sceneObject.FindById<ButtonNode>("EmptyBtn");
            _logoContainer = _setHeader.FindById<ContainerNode>("LogoContainer");
            _amount = _setHeader.FindById<RenderTargetNode>("Amount");
            _benefitPlace = _setHeader.FindById<ContainerNode>("BenefitPlace");
            _brandedLogoHolder = _setHeader.FindById<ContainerNode>("BrandedLogoHolder");
            _amountTxt = _amount.FindById<BitmapTextNode>("AmountTxt");
            base.InitializeComponents();
        }
    }
}
