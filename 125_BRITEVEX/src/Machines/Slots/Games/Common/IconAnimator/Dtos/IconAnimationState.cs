namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Dtos
{
    public enum IconAnimationState
    {
        /// <summary>
        /// Айкон не анимируется - нету анимации/нету ассета/нету либки котроллера.
        /// </summary>
        None,

        /// <summary>
        /// Начали анимацию - запустили контроллер анимации.
        /// </summary>
        Started,
        
        /// <summary>
        /// Кончили анимацию - дошли до конечного состояния addimationState.
        /// </summary>
        Finished
    }
}
