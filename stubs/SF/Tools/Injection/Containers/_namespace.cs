// Stand-in for the namespace SF.Tools.Injection.Containers: 114's GetWOSAvailabilityCommand, NormalGameFlowPresenter, OpenWOSCommand and others import it and use nothing of it; declared so that the using line compiles.
namespace SF.Tools.Injection.Containers
{
}
