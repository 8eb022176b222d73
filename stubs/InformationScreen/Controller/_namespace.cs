// Stand-in written from the program's callers: namespace InformationScreen.Controller is used here but not held by this program.

namespace InformationScreen.Controller
{
}
