// Stand-in for the ApiCommunication.AutoJsonParser.Production.Attributes namespace, which 125's MyDailyTreat API imports; no type of it is used there.
namespace ApiCommunication.AutoJsonParser.Production.Attributes
{
}
