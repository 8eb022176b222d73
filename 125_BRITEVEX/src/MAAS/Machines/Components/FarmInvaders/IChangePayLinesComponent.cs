namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    /// <summary>
    /// Компонент для взаимодействия с количеством линий выплат.
    /// </summary>
    public interface IChangePayLinesComponent
    {
        /// <summary>
        /// Метод для получения количества линий, которое нужно установить.
        /// </summary>
        /// <returns>Количество линий.</returns>
        int GetPayLineNumber();
    }
}
