/*
 * Runs the four-step first-time tutorial for the book each time a book popup is created. It sets
 * up the slotoheroes_ftue tutorial with sequential steps. It then shows the collection, reward,
 * average bet and store button steps in that order, awaiting each one. The popup-created
 * subscription is made in OnInitialize and removed in OnDispose.
 */
namespace BRITEVEX.PetBook.BookComponents
{
    using SF.Common.View.Communication;
    using Monosyne.Components;
    using Monosyne.Ext;
    using SF.Common.Dispatching.RequestDispatching.Api;
    using SF.Common.Logging;
    using BRITEVEX.AutofacExtensions.Controllers;
    using BRITEVEX.PetBook.Controllers;
    using BRITEVEX.PetBook.Models.BookComponentConfigs;
    using BRITEVEX.PetBook.Tutorial.View;
    using BRITEVEX.PetBook.Utils;
    using BRITEVEX.PetBook.View;
    using BRITEVEX.Tutorial.Api;
    using BRITEVEX.Tutorial.Api.Handler;
    using System;
    using Influx;
    using SF.Common.Controllers.Infra;

    public class SlotoHeroesFtueComponent : BookComponentBase<SlotoHeroesFtueConfig>, IOptionalBookComponent
    {
        private readonly IPetBookPopupFactory _petBookPopupFactory;
        private readonly ITutorialHandler _tutorialHandler;

        public SlotoHeroesFtueComponent(IPetBookPopupFactory petBookPopupFactory, ITutorialHandler tutorialHandler)
        {
            _petBookPopupFactory = petBookPopupFactory;
            _tutorialHandler = tutorialHandler;
        }

        protected override void OnInitialize()
        {
            _petBookPopupFactory.OnPetBookPopupCreated += OnPetBookCreated;
        }

        protected override void OnDispose()
        {
            _petBookPopupFactory.OnPetBookPopupCreated -= OnPetBookCreated;
        }

        /// <summary>
        /// Being async void, the handler returns to the factory at its first await, so the modal
        /// opens while the tutorial steps run.
        /// </summary>
        private async void OnPetBookCreated(PetBookPopup obj)
        {
            // DisposeToken is passed to every call, so disposing the component cancels pending
            // tutorial work.
            await _tutorialHandler.Setup(new[] { "slotoheroes_ftue" }
                , TutorialStepsDependency.SequentialSteps
                , "slotoheroes_tutorial"
                , DisposeToken);
            // Each step is shown only if the component is still alive after the previous one
            // finished, so disposal between steps ends the sequence.
            if (!this.IsAlive()) {
                return;
            }

            await _tutorialHandler.ShowStep<SlotoHeroesBookCollectionTutorial>("slotoheroes_ftue", 1,
                DisposeToken);
            if (!this.IsAlive()) {
                return;
            }

            await _tutorialHandler.ShowStep<EvteriaHeroesBookRewardTutorial>("slotoheroes_ftue", 2, DisposeToken);
            if (!this.IsAlive()) {
                return;
            }

            await _tutorialHandler.ShowStep<SlotoHeroesBookAvgBetTutorial>("slotoheroes_ftue", 3, DisposeToken);
            if (!this.IsAlive()) {
                return;
            }

            await _tutorialHandler.ShowStep<EvteriaHeroesBookStoreBtnTutorial>("slotoheroes_ftue", 4, DisposeToken);
        }
    }
}
