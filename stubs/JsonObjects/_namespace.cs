// Stand-in for the JsonObjects namespace, which 128's snakes feature imports; no type of it is used there.
namespace JsonObjects
{
}
