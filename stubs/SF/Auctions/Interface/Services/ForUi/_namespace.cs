// Stand-in for the namespace SF.Auctions.Interface.Services.ForUi, which 125/Auctions imports; no type of it is used there.
namespace SF.Auctions.Interface.Services.ForUi
{
}
