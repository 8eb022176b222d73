/*
 * Turns a server info DTO into an immutable info model. The validator checks the DTO first. On
 * failure a warning is logged and the shared Empty instance is returned; otherwise the relative
 * ttl becomes an absolute UTC expiration and each multiplier DTO is mapped in order.
 */
using System;
using System.Linq;
using BRITEVEX.Dashes.Momentum.Api.Dto;
using BRITEVEX.Dashes.Momentum.Api.Model;
using XLog;

namespace BRITEVEX.Dashes.Momentum.Api
{
    public class DashesMomentumModelsBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesMomentumModelsBuilder));
        
        private readonly DashesMomentumServerDataValidator _validator;

        public DashesMomentumModelsBuilder(DashesMomentumServerDataValidator validator)
        {
            _validator = validator;
        }
        
        public DashesMomentumInfoModel Build(DashesMomentumInfoDto infoDto)
        {
            if (!_validator.Validate(infoDto))
            {
                Log.Warn("Info model build failed. Input data not valid. Using empty model.");
                return DashesMomentumInfoModel.Empty;
            }

            // ttl is counted in milliseconds from now, so a ttl of 30000 gives an expiration 30
            // seconds after the build. The validator's minimum of 1000 keeps it at least one
            // second ahead.
            return new DashesMomentumInfoModel(infoDto.multiplier, infoDto.progress, infoDto.purchased,
                DateTime.UtcNow.AddMilliseconds(infoDto.ttl), infoDto.multipliers.Select(BuildMultiplier).ToArray());
        }

        private DashesMomentumMultiplierModel BuildMultiplier(DashesMomentumMultiplierDto dto)
        {
            return new DashesMomentumMultiplierModel(dto.multiplier, dto.target, dto.purchasable);
        }
    }
}
