using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.Profile.Common.Model;

namespace BRITEVEX.Profile.Profile.Interactor
{
    /// <summary>Edits the player's profile: loads it, takes a new name, saves it, and tells the avatar URL to show.</summary>
    public interface IProfileInteractor : IDisposable
    {
        IReadOnlyProperty<string> SelectedAvatarUrl { get; }

        IReadOnlyProperty<bool> IsValidName { get; }

        IReadOnlyProperty<bool> HasChanges { get; }

        event Action<string> NameChanged;

        Task<ProfileInfo> GetProfile();

        Task<ProfileInfo> SaveProfile();

        void SetAvatarSize(Size avatarSize);

        void SetUserName(string name);

        int GetAvailableNameLength(string name);
    }
}
