// Stand-in for the SF.Common.UI.Text namespace, which 125/SlotoStore imports; no type of it is used there.
namespace SF.Common.UI.Text
{
}
