namespace BRITEVEX.Profile.Common.Storage
{
    /// <summary>The name and avatar being edited, and their setters.</summary>
    public interface IProfileStorageMutator : IProfileStorage
    {
        void SetName(string name);

        void SetAvatarName(string avatarName);
    }
}
