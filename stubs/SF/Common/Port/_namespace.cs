// Stand-in for the framework's namespace SF.Common.Port: 048's ElevatorMiniGameOhNoPopup imports SF.Common.Port and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace SF.Common.Port
{
}
