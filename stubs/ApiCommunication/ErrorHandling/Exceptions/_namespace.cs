// Stand-in: the framework namespace ApiCommunication.ErrorHandling.Exceptions (its types the program uses are in files beside this one).
namespace ApiCommunication.ErrorHandling.Exceptions
{
}
