using SF.Common;

namespace BRITEVEX.Profile.Common.Storage
{
    /// <summary>The name and avatar being edited.</summary>
    public interface IProfileStorage
    {
        IReadOnlyProperty<string> Name { get; }

        IReadOnlyProperty<string> AvatarName { get; }
    }
}
