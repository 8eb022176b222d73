// The clan creation and edit popup's controller (BRITEVEX.Clans.Arena.ClanCreating.Controller.ClanCreatingController, which
// 123's creation flow and the clan lobby's "edit" run): walks the popup's steps (profile: name and description; logo;
// settings: clan type and minimum tier; overview) with its Continue and Back buttons, and on Create sends the name and
// description through content moderation (POST content/moderate) and the clan to the clans server (POST public/v2/clans,
// or PUT public/v2/clans/{id} for a clan being edited). It completes with the clan as sent once the server has it; closing
// the popup cancels it.
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.ClanCreating.View;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Interfaces.Service;
using BRITEVEX.Clans.Arena.Model;
using BRITEVEX.Trs.API.Model.Loyalty;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.Clans.Arena.ClanCreating.Controller
{
    public class ClanCreatingController : UIControllerWithResultBase<ClanEditableModel>
    {
        /// <summary>
        /// These keys name the texts in the moderation request, and the same keys are used to read
        /// the moderated texts back from the answer.
        /// </summary>
        private const string NameKey = "name";
        private const string DescriptionKey = "description";

        /// <summary>
        /// The order of the popup's steps. The steps model built from it decides which step
        /// Continue and Back lead to.
        /// </summary>
        private static readonly ClanCreatingStep[] Steps =
        {
            ClanCreatingStep.Profile, ClanCreatingStep.Logo, ClanCreatingStep.Settings, ClanCreatingStep.Overview
        };

        private readonly IClansService _clansService;
        private readonly IClansModelBuilder _modelBuilder;
        private readonly IClanContentModerateService _moderateService;
        private readonly ClanCreatingStepsModel _steps;

        /// <summary>
        /// WithExistClanModel sets this, and OnStart reads it, so it must be set before the
        /// controller starts. When it is non-null, the popup edits that clan instead of creating a
        /// new one.
        /// </summary>
        private ClanModel _existClanModel;
        private ClanEditableModel _model;
        private ClanCreatingPopup _popup;
        private ClanCreatingStep _step;
        /// <summary>
        /// This flag stops a second Create tap from starting another submission while one is still
        /// being awaited.
        /// </summary>
        private bool _submitting;

        public ClanCreatingController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IClansService clansService,
            IClansModelBuilder modelBuilder, IClanContentModerateService moderateService)
            : base(uiFactory, overlayFactory)
        {
            _clansService = clansService;
            _modelBuilder = modelBuilder;
            _moderateService = moderateService;
            _steps = modelBuilder.BuildClanCreatingStepsModel(Steps);
        }

        /// <summary>Edits the given clan instead of creating one.</summary>
        public void WithExistClanModel(ClanModel clanModel)
        {
            _existClanModel = clanModel;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            // A new clan starts at the Bronze minimum tier, while an edited clan keeps the tier it
            // already has.
            _model = _existClanModel != null
                ? _modelBuilder.BuildClanEditableModel(_existClanModel)
                : _modelBuilder.BuildEmptyClanEditableModel();
            if (_existClanModel == null)
                _model.MinTierToJoin = LoyaltyStatus.Bronze;

            _popup = await UIFactory.CreateAndInitializeAsync<ClanCreatingPopup>(StopToken);
            // Creating the popup is awaited, so the controller may have stopped by the time it
            // returns. In that case nothing is subscribed and no step is shown.
            if (!IsControllerAlive || _popup == null)
                return;
            // Only an edit fills in the name, description and type ahead of time. The tier is
            // shown in both cases.
            if (_existClanModel != null)
            {
                _popup.NameText = _model.Name;
                _popup.DescriptionText = _model.Description;
                _popup.SetClanType(_model.Type);
            }
            _popup.SetTier(_model.MinTierToJoin);
            // These handlers read _step when the button is clicked, so each press moves from
            // whichever step is shown at that moment.
            _popup.ContinueBtnClicked += () => ShowStep(_steps.GetNextStep(_step));
            _popup.BackBtnClicked += () => ShowStep(_steps.GetPreviousStep(_step));
            _popup.TierBackBtnClicked += () => ChangeTier(-1);
            _popup.TierNextBtnClicked += () => ChangeTier(1);
            _popup.CreateBtnClicked += Submit;
            ShowStep(_steps.GetFirstStep());

            // This await lasts until the popup closes. A close without a successful submit leaves
            // Result incomplete, and the controller then cancels.
            await this.ShowPopup(_popup);
            if (IsControllerAlive && !Result.IsCompleted)
                Cancel();
        }

        private void ShowStep(ClanCreatingStep step)
        {
            // The step is stored before it is shown so that the next Continue or Back starts from
            // it. Overview copies the texts as typed each time it is shown.
            _step = step;
            switch (step)
            {
                case ClanCreatingStep.Profile:
                    _popup.ContentContainer_Profile();
                    break;
                case ClanCreatingStep.Logo:
                    _popup.ContentContainer_Logo();
                    break;
                case ClanCreatingStep.Settings:
                    _popup.ContentContainer_Settings();
                    break;
                case ClanCreatingStep.Overview:
                    _popup.SetOverviewName(_popup.NameText);
                    _popup.SetOverviewDescription(_popup.DescriptionText);
                    _popup.ContentContainer_Overview();
                    break;
            }
        }

        private void ChangeTier(int by)
        {
            // An out-of-range tier is ignored rather than clamped. For example, pressing Back at
            // Bronze gives a value below Bronze, so nothing changes.
            var tier = (int)_model.MinTierToJoin + by;
            if (tier < (int)LoyaltyStatus.Bronze || tier > (int)LoyaltyStatus.BlackDiamond)
                return;
            _model.MinTierToJoin = (LoyaltyStatus)tier;
            _popup.SetTier(_model.MinTierToJoin);
        }

        private async void Submit()
        {
            if (_submitting)
                return;
            _submitting = true;
            try
            {
                await SubmitInternal();
            }
            finally
            {
                // The flag is cleared in finally, so Create works again after a submission fails
                // or returns early.
                _submitting = false;
            }
        }

        private async Task SubmitInternal()
        {
            // The texts are read from the popup's fields at the moment Create is pressed.
            _model.Name = _popup.NameText;
            _model.Description = _popup.DescriptionText;
            _model.Type = _popup.GetClanType();

            ClanModel clan;
            // The overlay covers both server calls and is removed when the using block ends,
            // including on the early return.
            using (OverlayFactory.Show(ViewContext))
            {
                var moderated = await _moderateService.Moderate(new Dictionary<string, string>
                {
                    { NameKey, _model.Name },
                    { DescriptionKey, _model.Description }
                });
                // If the controller stopped during moderation, the clan is never sent.
                if (!IsControllerAlive)
                    return;
                // The moderated name goes into ModerateName while Name keeps the typed text, but
                // the moderated description replaces Description. A null answer or a missing key
                // leaves the text as it was typed.
                if (moderated != null && moderated.TryGetValue(NameKey, out var moderatedName))
                    _model.ModerateName = moderatedName;
                if (moderated != null && moderated.TryGetValue(DescriptionKey, out var moderatedDescription))
                    _model.Description = moderatedDescription;
                clan = await _clansService.CreateOrUpdateClan(_model);
            }
            // A null or incorrect answer leaves the popup open without completing, so the player
            // can press Create again.
            if (!IsControllerAlive || clan == null || !clan.IsCorrect)
                return;
            _model.Id = clan.Id;
            // Complete runs before ClosePopup, so OnStart sees the result as completed and does
            // not cancel.
            Complete(_model);
            _popup.ClosePopup();
        }
    }
}
