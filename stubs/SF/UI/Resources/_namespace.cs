// Stand-in for the SF.UI.Resources namespace, which 125/SlotoStore imports; no type of it is used there.
namespace SF.UI.Resources
{
}
