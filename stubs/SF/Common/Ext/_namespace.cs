// Stand-in for the SF.Common.Ext namespace, which 125's LevelMapSurpriseGiftPopup imports; no type of it is used there.
namespace SF.Common.Ext
{
}
