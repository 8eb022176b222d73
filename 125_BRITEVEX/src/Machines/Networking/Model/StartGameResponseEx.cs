using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    /// <summary>
    /// Вспомогательный класс с информацией об иконках и относящихся к ним конфигах с сервера
    /// </summary>
    public class StartGameConfig
    {
        /// <summary>
        /// Внутренний идентификатор этих данных. Им может ссылаться на это другой конфиг с сервера.
        /// </summary>
        public int Id;

        /// <summary>
        /// Id основной фичи этих данных
        /// </summary>
        public int FeatureId;

        /// <summary>
        /// Тип фичи этих данных
        /// </summary>
        public string FeatureType;

        /// <summary>
        /// Список переменных фичи этих данных
        /// </summary>
        public Dictionary<string, object> Values;

        /// <summary>
        /// Список идентификаторов вложенных конфигов
        /// </summary>
        public int[] SubConfigs;
    }

    /// <summary>
    /// Класс-расширение для ответа сервера на запрос первичных данных об игре.
    /// </summary>
    public class StartGameResponseEx : SpinResponseEx
    {
        /// <summary>
        /// Массив барабанов FreeSpins
        /// </summary>
        public List<List<int>> FreeSpinsReels;
        
        /// <summary>
        /// Массив начальных барабанов
        /// </summary>
        public List<List<int>> InitialReels;

        /// <summary>
        /// Массив барабанов после спина
        /// </summary>
        public List<List<int>> SpinedReels;

        /// <summary>
        /// Информация о барабанах Scatter Bucks
        /// </summary>
        public ScatterBucksReelInfo[] ScatterBucksReelInfos;

        /// <summary>
        /// Конфиги, полученные от сервера
        /// </summary>
        public StartGameConfig[] Configs;

        /// <summary>
        /// Триггеры конфигурации
        /// </summary>
        public NreFeaturesTrigger[] ConfigTriggers;
        
        /// <summary>
        /// Клиентский конфиг стартовой игры
        /// </summary>
        public NreClientConfig.NreStartGameClientConfig ClientConfig;
    }
}
