// Stand-in for the namespace SF.Auctions.View.Views.Popups.Interface, which 125/Auctions imports; no type of it is used there.
namespace SF.Auctions.View.Views.Popups.Interface
{
}
