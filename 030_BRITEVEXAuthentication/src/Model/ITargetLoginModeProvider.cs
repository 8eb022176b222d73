using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
    /// <summary>
    /// Manages storing and retrieving the login mode during targeted login flow
    /// </summary>
    public interface ITargetLoginModeProvider
    {
        /// <summary>
        /// Holds the mode chosen for the targeted login, so later steps in the same flow can read
        /// it.
        /// </summary>
        LoginMode TargetLoginMode { get; set; }
    }
} 
