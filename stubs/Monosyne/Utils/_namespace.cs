// Stand-in for the engine's Monosyne.Utils namespace, which 104's MailruMarshallDecorator imports; no type of it is used there.
namespace Monosyne.Utils
{
}
