using System.Linq;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.SkuHandler.Contracts;
using BRITEVEX.SlotoCards.API.Model;
using EventBus;
using EventBus.Extensions;

namespace BRITEVEX.SlotoCards.API.Service
{
    /// <summary>
    /// Asks the cards feature for packs over the bus, with the request 125/SkuHandler makes for its card SKUs
    /// ("BRITEVEX.Shared.Collectibles"/"GetPackagesInfo"); with no answer, no packs.
    /// </summary>
    public class CollectiblesService : ICollectiblesService
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public CollectiblesService(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        /// <summary>The same request naming no pack: the cards feature answers with all of them.</summary>
        public Task<AllPackagesInfoModel> GetAllPackagesInfo() => GetPackagesInfo(new string[0]);

        public async Task<AllPackagesInfoModel> GetPackagesInfo(string[] packageIds)
        {
            var request = new SlotoCardsPackagesDto
            {
                Packages = packageIds.Select(id => new PackageItem { PackageId = id }).ToArray()
            };
            var response = await _eventBusPublisher.PublishRequestSafe<SlotoCardsPackagesInfoDto>("BRITEVEX.Shared.Collectibles", "GetPackagesInfo", request);
            if (response == null)
                return AllPackagesInfoModel.Empty;
            return new AllPackagesInfoModel(response.SlotoCardsInfo
                .Select(info => new PackageInfoModel(info.PackageId, info.Rareness, info.Count,
                    (info.CardTypes ?? new CardType[0])
                    .Select(c => new CardTypeModel(System.Enum.TryParse(c.Type, true, out SlotoCardType type) ? type : SlotoCardType.Regular, c.Rareness))
                    .ToArray()))
                .ToArray());
        }
    }

    public class CollectiblesServiceModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CollectiblesService>().As<ICollectiblesService>().SingleInstance();
        }
    }
}
