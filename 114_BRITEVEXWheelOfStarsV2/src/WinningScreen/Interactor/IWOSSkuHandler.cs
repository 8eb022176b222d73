/*
 * Declares one asynchronous handler that takes a SkuId, a RewardSkuData and an IViewContext and
 * resolves to a CollectResult.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Interactor
{
    using System.Threading.Tasks;
    using SF.Common.Model;
    using SF.Common.UI;
    using BRITEVEX.WheelOfStarsV2.Common.Model.Models;
    using BRITEVEX.WheelOfStarsV2.WinningScreen.Models;

    internal interface IWOSSkuHandler
    {
        Task<CollectResult> Handle(SkuId skuId, RewardSkuData skuDataDto, IViewContext viewContext);
    }
}
