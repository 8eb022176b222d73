// Stand-in for the ApiCommunication.API.Infra.Requests.Data namespace, which 125's SecondCurrencyApi imports; no type of it is used there.
namespace ApiCommunication.API.Infra.Requests.Data
{
}
