// Stand-in: the framework namespace Facebook.Profile.Common (its types the program uses are in files beside this one).
namespace Facebook.Profile.Common
{
}
