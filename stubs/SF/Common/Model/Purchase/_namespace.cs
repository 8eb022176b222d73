// Stand-in for the SF.Common.Model.Purchase namespace, which 094's puzzle card game imports; no type of it is used there.
namespace SF.Common.Model.Purchase
{
}
