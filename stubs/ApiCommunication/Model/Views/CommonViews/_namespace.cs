// Stand-in written from the program's callers: namespace ApiCommunication.Model.Views.CommonViews is used here but not held by this program.

namespace ApiCommunication.Model.Views.CommonViews
{
}
