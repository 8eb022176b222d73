/*
 * Names the bar's dynamic asset keys and builds numbered info page keys from one template, with
 * numbering that starts at 1.
 */
using System;

namespace BRITEVEX.Dashes.Bar
{
    public class DashesBarDynamicAssets
    {
        public const string ArenaBackground = "ArenaBackground";
        public const string DashesMaxInfo = "DashesMaxInfo";
        
        private const string InfoPageTemplate = "info_page_{0}";
        
        /// <summary>
        /// A count of zero falls back to six pages; a count of 3 yields info_page_1, info_page_2
        /// and info_page_3.
        /// </summary>
        public static string[] GetInfoPagesList(int count = 0)
        {
            var amt = count == 0 ? 6 : count;
            var tmp = new String[amt];
            for (var i=0; i < amt; i++)
            {
                tmp[i] = GetInfoPage(i+1);
            }
            return tmp;
        }

        public static string GetInfoPage(int number)
        {
            return string.Format(InfoPageTemplate, number);
        }
    }
}
