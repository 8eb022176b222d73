/*
 * Declares the scroll view that frames the clan user list. It takes a scroll node, reports its
 * container size, button height and margin heights, shows capacity and chest points, and toggles
 * the action button, header, mascot shine and background.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Clans.Arena.Lobby.Model.UserList;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Lobby.View.Interface
{
    public interface IClanUsersScrollView : IPresenterView, IDisposable
    {
        event Action ActionButtonClicked;
        
        /// <summary>
        /// The container size is a Size, while the heights below are plain ints.
        /// </summary>
        Size ClanUsersScrollContainerSize { get; }

        void AddClanUsersScroll(AbstractNode usersScroll);

        int GetInviteButtonHeight { get; }
        int GetTopMarginScrollHeight { get; }
        int GetBottomMarginScrollHeight { get; }
        
        /// <summary>
        /// Text to show in place of chest points for an empty clan.
        /// </summary>
        string EmptyClanPointsText { get; }


        void SetMemberCapacity(int current, int total);
        void SetClanChestsPoints(string points);
        void HideStaticActionButton();
        /// <summary>
        /// The static action button is shown in one given state, such as Invite.
        /// </summary>
        void ShowStaticActionButton(UserListActionButtonState state);
        void ShowHeader();
        void HideHeader();
        void ShowMascotShine();
        void HideMascotShine();
        void HideStaticBackground();
        void ShowStaticBackground();
        /// <summary>
        /// Colour applied to the mascot shine.
        /// </summary>
        void SetShineColor(Color color);
    }
}
