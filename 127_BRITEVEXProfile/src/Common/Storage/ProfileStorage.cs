/*
 * Keeps the profile name and avatar name as reactive properties. Readers get them typed as
 * read-only through Name and AvatarName, which return the backing fields themselves, so they see
 * every later value. Writers change them only through SetName and SetAvatarName.
 */
using SF.Common;

namespace BRITEVEX.Profile.Common.Storage
{
    public class ProfileStorage : IProfileStorage, IProfileStorageMutator
    {
        private ReactiveProperty<string> _name;
        private ReactiveProperty<string> _avatarName;

        public ProfileStorage()
        {
            _name = new ReactiveProperty<string>();
            _avatarName = new ReactiveProperty<string>();
        }

        public IReadOnlyProperty<string> Name { get { return _name; } }
        public IReadOnlyProperty<string> AvatarName { get { return _avatarName; } }

        public void SetName(string name)
        {
            _name.Set(name);
        }

        public void SetAvatarName(string avatarName)
        {
            _avatarName.Set(avatarName);
        }
    }
}
