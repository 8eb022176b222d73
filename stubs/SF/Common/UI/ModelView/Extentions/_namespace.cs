// Stand-in for the SF.Common.UI.ModelView.Extentions namespace, which 132's clan wall imports; no type of it is used there.
namespace SF.Common.UI.ModelView.Extentions
{
}
