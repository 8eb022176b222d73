// Stand-in for the ApiCommunication.API.Infra.Parsers namespace, which 125's MyDailyTreat API imports; no type of it is used there.
namespace ApiCommunication.API.Infra.Parsers
{
}
