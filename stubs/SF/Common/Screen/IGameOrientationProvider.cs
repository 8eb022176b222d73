// Stand-in for the framework's game orientation provider contract (SF.Common.Screen.IGameOrientationProvider): tells when
// the device turns the game to another orientation.
using System;

namespace SF.Common.Screen
{
    public interface IGameOrientationProvider
    {
        event Action<GameOrientation> OrientationChanged;
    }
}
