// Stand-in for the framework's namespace SF.Map: 125/XHunt's payment rewards presenter imports it and uses no type of it.
namespace SF.Map
{
}
