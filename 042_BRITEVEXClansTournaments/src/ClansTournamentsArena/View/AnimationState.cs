/*
 * Size states that a member avatar view can be set to through SetAnimationState.
 */
namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
  public enum AnimationState
  {
    Large,
    Small,
    Medium
  }
}
