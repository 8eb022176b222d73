/*
 * Turns the super challenges feature DTO into a model. When the validator accepts the DTO, the
 * expiration is the current UTC time plus ttl milliseconds and the status is carried over;
 * otherwise the builder logs a warning and returns the shared Empty model.
 */
using BRITEVEX.Dashes.SuperChallenges.Api.Dto;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using XLog;

namespace BRITEVEX.Dashes.SuperChallenges.Api
{
    public class DashesSuperChallengesFeatureModelBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengesFeatureModelBuilder");

        private readonly DashesSuperChallengesValidator _validator;

        public DashesSuperChallengesFeatureModelBuilder(DashesSuperChallengesValidator validator)
        {
            _validator = validator;
        }

        public DashesSuperChallengesFeatureInfoModel Build(DashesSuperChallengesFeatureInfoDto dto)
        {
            // For example, a ttl of 60000 gives an expiration one minute after now.
            if (_validator.Validate(dto)) return new DashesSuperChallengesFeatureInfoModel(System.DateTime.UtcNow.AddMilliseconds(dto.ttl), (DashesSuperChallengesStatus)dto.status);
            
            Log.Warn("DashesSuperChallengesFeatureInfoModel build failed. Input data not valid. Using empty model.");
            return DashesSuperChallengesFeatureInfoModel.Empty;
        }
    }
}
