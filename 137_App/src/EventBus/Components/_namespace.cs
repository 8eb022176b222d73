// 048's SlotoShowGamePopup imports EventBus.Components and uses nothing of it;
// the namespace is declared so that the using line compiles.
namespace EventBus.Components
{
}
