// Stand-in for the ApiCommunication.API.Infra.Exceptions namespace, which 044's communal jackpot API imports; no type of it is used there.
namespace ApiCommunication.API.Infra.Exceptions
{
}
