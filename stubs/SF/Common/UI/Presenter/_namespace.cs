// Stand-in for the SF.Common.UI.Presenter namespace: 125/Pachinko's files import it and use nothing of it; the namespace is
// declared so that the using line compiles.
namespace SF.Common.UI.Presenter
{
}
