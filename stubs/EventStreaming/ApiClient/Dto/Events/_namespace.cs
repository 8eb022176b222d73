// Stand-in for the namespace EventStreaming.ApiClient.Dto.Events: 114's WOSWheelAnalytics import it and use nothing of it; declared so that the using line compiles.
namespace EventStreaming.ApiClient.Dto.Events
{
}
