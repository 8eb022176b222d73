/*
 * Declares the choose-promo interactor: an async Load and an IsReady flag, the poll config,
 * background image info, posted and available choices, async choice or skip submission that
 * returns success, and SelectInfoVariant, which pairs with CurrentInfoVariant.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.ChoosePromo.Model;

namespace BRITEVEX.ChoosePromo.Interactors
{
    public interface IChoosePromoInteractor
    {
        ChoiceVariantModel CurrentInfoVariant { get; }
        
        PollConfigDto Polls { get; }

        RemoteImageInfo BackgroundResourceInfo { get; }

        IEnumerable<ChoiceVariantModel> PostedChoices { get; }

        IEnumerable<ChoiceVariantModel> AviableChoices { get; }

        bool IsReady { get; }
        
        Task<bool> SubmitSkip();

        Task<bool> SubmitChoice(string poolId, IEnumerable<ChoiceVariantModel> selectedChoices, API.ChoosePromoSourceTrigger sourceTrigger);

        void SelectInfoVariant(ChoiceVariantModel choice);
        
        Task<bool> Load();
    }
}
