/*
 * Maps the status string of an unlock dto to one of three results: success, not enough flames, or
 * unknown failure.
 */
namespace BRITEVEX.Stories.Model.Builder
{
    using SF.Common.Utils;
    using BRITEVEX.Stories.Dto.Service;
    using BRITEVEX.Stories.Model.Service;

    public static class StoryChoiceUnlockResultBuilder
    {
        private const string SuccessResult = "SUCCESS";
        private const string NotEnoughFlamesResult = "205";

        public static StoryChoiceUnlockResult Build(StoryUnlockResultDto dto)
        {
            if (dto == null)
            {
                return StoryChoiceUnlockResult.UnknownFailure;
            }

            // The success text is matched ignoring case, but the "205" code must match exactly.
            // Any other status, or a null dto, falls through to UnknownFailure.
            if (!dto.status.EqualIgnoringCase(SuccessResult))
            {
                if (!dto.status.Equals(NotEnoughFlamesResult))
                {
                    return StoryChoiceUnlockResult.UnknownFailure;
                }

                return StoryChoiceUnlockResult.NotEnoughFlames;
            }

            return StoryChoiceUnlockResult.Success;
        }
    }
}
