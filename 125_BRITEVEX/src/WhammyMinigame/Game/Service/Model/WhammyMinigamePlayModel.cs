/*
 * A play result. It is empty only when built with no item; WinItem may itself be an empty item.
 */
namespace BRITEVEX.WhammyMinigame.Game.Service.Model
{
    public class WhammyMinigamePlayModel
    {
        public WhammyMinigameItemModel WinItem { get; }
        public bool IsEmpty { get; }

        public WhammyMinigamePlayModel()
        {
            IsEmpty = true;
        }

        public WhammyMinigamePlayModel(WhammyMinigameItemModel item)
        {
            WinItem = item;
            IsEmpty = false;
        }
    }
}
