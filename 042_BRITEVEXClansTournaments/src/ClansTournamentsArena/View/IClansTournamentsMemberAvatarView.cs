/*
 * Contract for one member avatar in the ended arena: an image URL, a holder side, a size state and
 * an animation to play.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
  public interface IClansTournamentsMemberAvatarView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IDisposable
  {
    void PlayAnimation();
    HolderSide HolderSide { set; get; }
    void SetAvatarImage( string imageUrl );
    void SetAnimationState( AnimationState animationStates );
  }
}
