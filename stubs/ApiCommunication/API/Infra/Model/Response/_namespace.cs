// Stand-in for the ApiCommunication.API.Infra.Model.Response namespace, which 125's GiftCouponApi imports; no type of it is used there.
namespace ApiCommunication.API.Infra.Model.Response
{
}
