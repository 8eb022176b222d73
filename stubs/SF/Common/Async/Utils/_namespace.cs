// Stand-in for the framework's namespace SF.Common.Async.Utils: 048's ElevatorMiniGameInteractor imports SF.Common.Async.Utils and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace SF.Common.Async.Utils
{
}
