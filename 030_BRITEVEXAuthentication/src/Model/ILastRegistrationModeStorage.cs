using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
    /// <summary>
    /// Manages storing of the last used registration/login mode
    /// </summary>
    public interface ILastRegistrationModeStorage
    {
        /// <summary>
        /// Check this before reading LastRegistrationMode, because the mode may never have been
        /// stored.
        /// </summary>
        bool HasLastRegistrationMode { get; }

        LoginMode LastRegistrationMode { get; set; }

        string LoginToken { get; set; }
    }
} 
