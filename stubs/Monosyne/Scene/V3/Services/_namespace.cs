// Stand-in for the namespace Monosyne.Scene.V3.Services: 114's RecoveryPopupView import it and use nothing of it; declared so that the using line compiles.
namespace Monosyne.Scene.V3.Services
{
}
