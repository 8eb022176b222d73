/*
 * Builds immutable user profile models from profile responses. Build rejects a null dto or a null
 * or empty user id, then hands the id and nested profile to BuildBySubProfile, which callers
 * holding only a sub-profile may also call directly. That method rejects a null profile or a
 * character id the injected converter cannot map. Every rejection logs under the Feature category
 * and returns the shared Empty model, whose character type is Unknown and whose strings are empty.
 */
using Linq.Extras;
using BRITEVEX.SocialLift.Api.Dtos.Response.Profile;
using BRITEVEX.SocialLift.Character.Model;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.Profile
{
    public class SocialLiftUserProfileModel
    {
        public readonly string UserId;
        public readonly CharacterType CharacterType;
        public readonly string ImageIdx;
        public readonly string SocialPhotoUrl;
        public readonly string UserName;
        
        public SocialLiftUserProfileModel(string userId,
            CharacterType characterType, string imageIdx, string socialPhotoUrl, string userName)
        {
            UserId = userId;
            CharacterType = characterType;
            ImageIdx = imageIdx;
            SocialPhotoUrl = socialPhotoUrl;
            UserName = userName;
        }
        
        public static readonly SocialLiftUserProfileModel Empty =
            new SocialLiftUserProfileModel(string.Empty, CharacterType.Unknown, string.Empty, string.Empty, string.Empty);
    }
    
    public class SocialLiftUserProfileModelBuilder
    {
        private readonly CharacterTypeConverter _characterTypeConverter;
        /// <summary>
        /// This is a property, so the logger is looked up on each use.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(SocialLiftUserProfileModelBuilder));
        public SocialLiftUserProfileModelBuilder(CharacterTypeConverter characterTypeConverter)
        {
            _characterTypeConverter = characterTypeConverter;
        }

        public SocialLiftUserProfileModel Build(SocialLiftUserProfileDto dto)
        {
            if(dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");
                return SocialLiftUserProfileModel.Empty;
            }

            // IsNullOrEmpty is called as an extension method here, so a null userId reaches the
            // check instead of throwing.
            if(dto.userId.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "UserId is null or empty.");
                return SocialLiftUserProfileModel.Empty;
            }

            return BuildBySubProfile(dto.userId, dto.profile);
        }
        
        /// <summary>
        /// The user id is not checked here. It only goes into log text and the model, so direct
        /// callers must supply a valid one.
        /// </summary>
        public SocialLiftUserProfileModel BuildBySubProfile(string userId,
            SocialLiftUserProfileSubDto profile)
        {
            if(profile == null)
            {
                Log.Error(LogCategory.Feature, $"Profile of user {userId} is null.");
                return SocialLiftUserProfileModel.Empty;
            }
            
            if (!_characterTypeConverter.TryConvertToEnum(
                profile.characterId, out var characterType))
            {
                Log.Error(LogCategory.Feature, $"CharacterType: {profile.characterId} of " +
                                               $"user: {userId} is incorrect.");
                return SocialLiftUserProfileModel.Empty;
            }      
            
            // avatarImageCustom lands in ImageIdx. The three strings are passed on as they arrive,
            // so any of them may be null.
            return new SocialLiftUserProfileModel(userId, characterType,
                profile.avatarImageCustom, profile.photoUrl, profile.userName);
        }
    }
}
