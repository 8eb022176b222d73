/*
 * Carries one user's room progress figures from a response into an immutable model and derives the
 * value before the latest change. The builder rejects a null dto, a null user id or a size of
 * zero, and in each case it logs and returns Empty.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.RoomProgress
{
    public class SocialLiftRoomProgressModel
    {
        public readonly string UserId;
        public readonly string UserName;
        public readonly int Size;
        public readonly int CurrentProgress;
        public readonly int Diff;
        /// <summary>
        /// Example: CurrentProgress 7 and Diff 2 give a PreviousValue of 5.
        /// </summary>
        public int PreviousValue => CurrentProgress - Diff;
            
        /// <summary>
        /// Used only for Empty: the strings become empty and Size, CurrentProgress and Diff stay 0.
        /// </summary>
        private SocialLiftRoomProgressModel()
        {
            UserId = string.Empty;
            UserName = string.Empty;
        }

        /// <summary>
        /// Performs no checks and dereferences dto, so a null dto throws here. Validation happens
        /// only in the builder.
        /// </summary>
        public SocialLiftRoomProgressModel(SocialLiftRoomProgressDto dto)
        {
            UserId          = dto.userId;
            UserName        = dto.userName;
            Size            = dto.size;
            CurrentProgress = dto.currentProgress;
            Diff            = dto.diff;
        }
        
        public static SocialLiftRoomProgressModel Empty = new SocialLiftRoomProgressModel();
    }
    
    public class SocialLiftRoomProgressModelBuilder
    {
        private Logger Log => LogManager.Default.GetLogger(nameof(SocialLiftRoomProgressModelBuilder));

        public SocialLiftRoomProgressModel Build(SocialLiftRoomProgressDto dto)
        {
            if (dto == null)
            {
                Log.Error("SocialLiftRoomProgressDto is null.");
                return SocialLiftRoomProgressModel.Empty;
            }

            if (dto.userId == null)
            {
                Log.Error("SocialLiftRoomProgressDto.userId is null.");
                return SocialLiftRoomProgressModel.Empty;
            }
            
            // Only zero is rejected; a negative size passes.
            if (dto.size == 0)
            {
                Log.Error("SocialLiftRoomProgressDto.size is 0.");
                return SocialLiftRoomProgressModel.Empty;
            }
            
            return new SocialLiftRoomProgressModel(dto);
        }
    }
}
