/*
 * Converts a navigation DTO into a model. Each item's type string goes through the converter,
 * items whose type comes back Unknown are dropped, and the rest are sorted by position. A null DTO
 * or a null item list is logged and yields ClanNavigationModel.Empty.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Navigation.Dto;
using BRITEVEX.Clans.Arena.Navigation.Interface;
using BRITEVEX.DynamicAssets.API;
using XLog;

namespace BRITEVEX.Clans.Arena.Navigation.Model
{
    [UsedImplicitly (ImplicitUseTargetFlags.WithMembers)]
    public class ClanNavigationModelBuilder : IClanNavigationModelBuilder
    {
        private readonly IClanDtoEnumConverter _dtoEnumConvertor;
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanNavigationModelBuilder");

        public ClanNavigationModelBuilder(IClanDtoEnumConverter dtoEnumConvertor)
        {
            _dtoEnumConvertor = dtoEnumConvertor;
        }

        public ClanNavigationModel Build(ClanNavigationDto dto)
        {
            if (dto?.items == null)
            {
                Log.Error("Clan: ClanNavigationModel items are null.");
                return ClanNavigationModel.Empty;
            }

            var result = new List<ClanNavigationItemModel>();
            foreach (var item in dto.items)
            {
                var type = _dtoEnumConvertor.ConvertToClanNavigationType(item.type);

                //если клиент не знает новый тип кнопки, то не берем ее в список
                if (type == ClanNavigationType.Unknown) continue;

                var model = new ClanNavigationItemModel(type, item.name, item.position);
                result.Add(model);
            }

            // OrderBy is a stable sort, so items with equal positions keep their asset order; for
            // example, positions 2, 1, 2 become 1, 2, 2.
            return new ClanNavigationModel(result.OrderBy(i => i.Position).ToArray());
        }
    }
}
