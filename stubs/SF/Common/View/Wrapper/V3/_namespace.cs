// Stand-in: the framework namespace SF.Common.View.Wrapper.V3 (its types the program uses are in files beside this one).
namespace SF.Common.View.Wrapper.V3
{
}
