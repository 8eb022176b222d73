/*
 * Carries one received-trophy notice copied from its DTO, together with the caller's completion
 * source, which is stored as MessageHandle.
 */
using System.Threading.Tasks;
using BRITEVEX.Trophies.Api.Model;
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesReceivedModel
    {
        public string Group;
        public TrophiesType TrophiesType;
        public int TrophiesIndex;
        public long? BundleId;
        public TaskCompletionSource<bool> MessageHandle;

        public TrophiesReceivedModel()
        {
        }

        public TrophiesReceivedModel(TrophiesReceivedDto dto, TaskCompletionSource<bool> source)
        {
            Group = dto.group;
            MessageHandle = source;
            // The trophy type string is converted through TrophiesTypeEnum.
            TrophiesType = TrophiesTypeEnum.Convert(dto.trophyType);
            TrophiesIndex = dto.trophyIndex;
            BundleId = dto.bundleId;
        }
    }
}
