// Stand-in for the Monosyne.Graphics.Batching namespace, which 130's TutorialFadeNode imports; no type of it is used there.
namespace Monosyne.Graphics.Batching
{
}
