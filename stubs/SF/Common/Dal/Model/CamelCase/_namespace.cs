// Stand-in for the framework's namespace SF.Common.Dal.Model.CamelCase: 038 names it; the camel-case request fields it
// sets come from UniformRequest.
namespace SF.Common.Dal.Model.CamelCase
{
}
