// Stand-in for the Xl.Utils namespace, which 125's PersonalJackpotsService imports; no type of it is used there.
namespace Xl.Utils
{
}
