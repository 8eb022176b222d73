using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
    /// <summary>
    /// Provides the last used registration/login mode
    /// </summary>
    public interface ILastRegistrationModeProvider
    {
        /// <summary>
        /// Read-only view. Writes go through ILastRegistrationModeStorage.
        /// </summary>
        LoginMode LastRegistrationMode { get; }
    }
} 
