namespace BRITEVEX.MachinePlaylists.Service.Analytics
{
    /// <summary>
    /// Взаимодействие с аналитикой по блоку списков игровых автоматов.
    /// </summary>
    public interface IMachinePlaylistsAnalytics
    {
        /// <summary>
        /// Отправляет событие в аналитику об успешном показе блока списков игровых автоматов.
        /// </summary>
        /// <param name="listId">Идентификатор списка игровых автоматов.</param>
        /// <param name="coverType">Способ предоставления обложки.</param>
        void TrackMachinePlaylistsBannerImpressionSuccess(string listId, string coverType);

        /// <summary>
        /// Отправляет событие в аналитику о скачивании обложки в случае неуспеха.
        /// </summary>
        /// <param name="listId">Идентификатор списка игровых автоматов.</param>
        /// <param name="exception">Описание ошибки.</param>
        void TrackMachinePlaylistsBannerImpressionFailed(string listId, string exception);

        /// <summary>
        /// Отправляет в аналитику информацию о действии, совершённом со списком игровых автоматов.
        /// </summary>
        /// <param name="eventGuid">Идентификатор события GUID.</param>
        /// <param name="listId">Идентификатор списка игровых автоматов.</param>
        /// <param name="clickActionType">Тип действия совершённого с блоком игровых автоматов.</param>
        /// <param name="machineId">Идентификатор игрового автомата.</param>
        /// <param name="machinePosition">Позиция игрового автомата в блоке.</param>
        void TrackMachinePlaylistsBannerClickAction(
            string eventGuid,
            string listId,
            string clickActionType,
            string machineId,
            string machinePosition);
    }
}
