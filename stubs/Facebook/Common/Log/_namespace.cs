// Stand-in for the Facebook.Common.Log namespace, which 125 HiddenObject's reward popup imports; no type of it is used there.
namespace Facebook.Common.Log
{
}
