/*
 * Declares asynchronous, cancellable conversion of choice DTOs into choice models, given the polls
 * asset id.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ChoosePromo.API.Dto;
using BRITEVEX.ChoosePromo.Model;

namespace BRITEVEX.ChoosePromo.Provider
{
    public interface IChoosePromoChoiceModelProvider
    {
        Task<IEnumerable<ChoiceVariantModel>> ProvideModels(IEnumerable<ChoiceVariantDto> choices,  string pollsAssetId, CancellationToken stopToken);
    }
}
