/*
 * Outcomes an opening of the profile editor can report; None is value 0.
 */
namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>How opening the profile editor ended.</summary>
    public enum ProfileOpeningResult
    {
        None,
        Unknown,
        InProgress,
        Closed,
        ForceOpened,
        ProfileCreated,
        /// <summary>
        /// The avatar gallery ends with this when loading its avatars fails.
        /// </summary>
        Error,
        CreateSuccess,
        UpdateSuccess,
        CreateCancelled,
        Saved,
        Success
    }
}
