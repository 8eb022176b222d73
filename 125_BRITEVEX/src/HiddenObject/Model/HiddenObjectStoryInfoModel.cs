/*
 * Wraps the story asset id. A null DTO gives IsEmpty true and a null StoryAssetId, so callers
 * should check IsEmpty first.
 */
namespace BRITEVEX.HiddenObject.Model
{
    using BRITEVEX.HiddenObject.Api.Dto;

    public class HiddenObjectStoryInfoModel
    {
        public string StoryAssetId;
        public bool IsEmpty;

        public HiddenObjectStoryInfoModel(HiddenObjectStoryInfoDto dto)
        {
            if (dto == null)
            {
                IsEmpty = true;
                return;
            }

            StoryAssetId = dto.storyAssetId;
        }
    }
}
