/*
 * Builds one avatar view per stored member avatar image and completes with the views as an array.
 * Views are requested from the provider one at a time, in image order. Each view gets its image,
 * the next animation state from a repeating five-step cycle, and a side that alternates starting
 * on the left. A null view stops the loop and delivers the views built so far.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.Loading.Interactor;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View;
using BRITEVEX.Viper;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.Popup.Presenter
{
    public class ClansTournamentsMemberAvatarViewsPresenter : PresenterBase<IClansTournamentsMemberAvatarView[]>
    {
        private readonly IClansTournamentsGetMembersAvatarsInteractor _clansTournamentsGetMembersAvatarsInteractor;
        private readonly IMemberAvatarViewProvider _avatarViewProvider;
        private readonly LinkedList<AnimationState> _animationStates;
        private readonly List<IClansTournamentsMemberAvatarView> _avatarViews = new List<IClansTournamentsMemberAvatarView>();

        public ClansTournamentsMemberAvatarViewsPresenter(
            IClansTournamentsGetMembersAvatarsInteractor clansTournamentsGetMembersAvatarsInteractor,
            IMemberAvatarViewProvider avatarViewProvider)
        {
            _clansTournamentsGetMembersAvatarsInteractor = clansTournamentsGetMembersAvatarsInteractor;
            _avatarViewProvider = avatarViewProvider;
            _animationStates = new LinkedList<AnimationState>(new [] {
                AnimationState.Medium,
                AnimationState.Large,
                AnimationState.Large,
                AnimationState.Small,
                AnimationState.Small,
            });
        }

        protected override async Task OnInitialize()
        {
            await PrepareMemberAvatarViews();
            // Another path may have completed the presenter while views were being awaited; this
            // check stops a second completion.
            if (Completed) return;
            Complete(_avatarViews.ToArray());
        }

        private async Task PrepareMemberAvatarViews()
        {
            var avatars = _clansTournamentsGetMembersAvatarsInteractor.GetAvatars();

            var side = HolderSide.Left;
            LinkedListNode<AnimationState> currentAnimationState = _animationStates.First;
            foreach (var avatarImage in avatars)
            {
                var view = await _avatarViewProvider.Provide();
                // Checks both conditions on each avatar, because the presenter can be completed
                // during the await on the provider.
                if (view == null | Completed) return;

                view.SetAvatarImage(avatarImage);
                view.SetAnimationState(currentAnimationState.Value);
                // Wraps back to the first node after the last, so seven avatars get Medium, Large,
                // Large, Small, Small, Medium, Large.
                currentAnimationState = currentAnimationState.Next ?? _animationStates.First;
                view.HolderSide = side;
                // Flips the side for the next view, so three avatars sit Left, Right, Left.
                side = side == HolderSide.Left ? HolderSide.Right : HolderSide.Left;
                _avatarViews.Add(view);
            }
        }

        protected override void OnDispose()
        {
        }
    }
}
