// Stand-in for the namespace SF.Common.Core.Async: 114's WOSWinningScreenPresenter import it and use nothing of it; declared so that the using line compiles.
namespace SF.Common.Core.Async
{
}
