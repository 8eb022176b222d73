// Stand-in for the framework's namespace SF.Common.Segmentation: 048's ElevatorMiniGameShowMustGoOnInteractor imports SF.Common.Segmentation and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace SF.Common.Segmentation
{
}
