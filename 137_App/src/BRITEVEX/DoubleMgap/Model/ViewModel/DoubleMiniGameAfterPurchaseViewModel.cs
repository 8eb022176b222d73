// Written from the program's callers: BRITEVEX.DoubleMgap.Model.ViewModel.DoubleMiniGameAfterPurchaseViewModel is named
// by 047's controller (a field it never reads) and held by no file.
namespace BRITEVEX.DoubleMgap.Model.ViewModel
{
    public class DoubleMiniGameAfterPurchaseViewModel
    {
    }
}
