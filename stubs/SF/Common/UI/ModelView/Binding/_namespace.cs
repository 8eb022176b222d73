// Stand-in for the SF.Common.UI.ModelView.Binding namespace, which 123's legacy set screen and ask controller import; no type of it is used there.
namespace SF.Common.UI.ModelView.Binding
{
}
