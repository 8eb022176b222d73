// Stand-in for the namespace SF.Common.Navigation.NavLevel, which 042 (the tournaments win popup presenter) imports; no type of it is used there.
namespace SF.Common.Navigation.NavLevel
{
}
