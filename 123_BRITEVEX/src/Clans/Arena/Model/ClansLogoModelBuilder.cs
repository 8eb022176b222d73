/*
 * Converts a logo list DTO into a ClansLogoModel, copying each item's id and three logo URLs into
 * a ClanLogo in the same order.
 */
using System.Linq;
using BRITEVEX.Clans.Arena.Interfaces.Model;
using BRITEVEX.Clans.Arena.Logs;
using BRITEVEX.Clans.Arena.Model.Dto;
using XLog;

namespace BRITEVEX.Clans.Arena.Model
{
    public class ClansLogoModelBuilder : IClansLogoModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger<ClansLogoModelBuilder>();
        
        public ClansLogoModel Build(ClanLogoListDto dto)
        {
            // A null items list is logged and mapped to the shared Empty model instead of reaching
            // Select; an empty list yields a model with no logos.
            if (dto.items == null)
            {
                Log.Error($"ClansLogoModel {nameof(ClanLogoListDto.items)} are null.");
                return ClansLogoModel.Empty;
            }
            
            return new ClansLogoModel(dto.items.Select(itemDto => 
                new BRITEVEX.Clans.API.Model.ClanLogo(itemDto.id,
                    itemDto.smallLogoUrl, 
                    itemDto.mediumLogoUrl, 
                    itemDto.bigLogoUrl)).ToArray());
        }
    }
}
