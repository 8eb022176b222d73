/*
 * Holds the target login mode in memory as a plain settable property, with no persistence.
 */
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Model
{
  public class TargetLoginModeProvider : ITargetLoginModeProvider
  {
    public LoginMode TargetLoginMode { get; set; }
  }
}
