/*
 * Keeps a fixed, ordered list of 99 first-name strings and hands them out by position. Callers
 * read NamesLength to choose an index and then fetch the name at that index. The class itself
 * draws no random number, so any randomness comes from the caller.
 */
namespace BRITEVEX.AdventuresJackpot
{
    public static class AdventuresJackpotFakeWinnerNames
    {
        /// <summary>
        /// Number of entries in the list, so valid indices run from 0 to NamesLength − 1, currently
        /// 0 to 98.
        /// </summary>
        public static int NamesLength => _fakeWinnerNames.Length;

        /// <summary>
        /// Despite the name, this is a plain array lookup: the same index always returns the same
        /// string. An index below 0, or at or above NamesLength, throws IndexOutOfRangeException.
        /// </summary>
        public static string GetRandomWinnerName(int index)
        {
            return _fakeWinnerNames[index];
        }

        /// <summary>
        /// Readonly only fixes the reference. Order matters because entries are addressed by
        /// position, so inserting or removing a name shifts every later index.
        /// </summary>
        private static readonly string[] _fakeWinnerNames =
        {
            "Junior"       ,
            "Parker"       ,
            "Johnnie"      ,
            "Geraldo"      ,
            "Shelton"      ,
            "Raphael"      ,
            "Myron"        ,
            "Donnie"       ,
            "Clayton"      ,
            "Anderson"     ,
            "Garry"        ,
            "Lyle"         ,
            "Bill"         ,
            "Sung"         ,
            "Lenny"        ,
            "Max"          ,
            "Denis"        ,
            "Miles"        ,
            "Broderick"    ,
            "Cristopher"   ,
            "Rob"          ,
            "Erick"        ,
            "Kenton"       ,
            "Dusty"        ,
            "Barry"        ,
            "Wilbur"       ,
            "Ivory"        ,
            "Darell"       ,
            "Kevin"        ,
            "Roscoe"       ,
            "Ashley"       ,
            "Jermaine"     ,
            "Jake"         ,
            "Clark"        ,
            "Dennis"       ,
            "Giuseppe"     ,
            "Vince"        ,
            "Napoleon"     ,
            "Coy"          ,
            "Dominick"     ,
            "Vito"         ,
            "Frances"      ,
            "Lyman"        ,
            "Jerrold"      ,
            "Kasey"        ,
            "Jonas"        ,
            "Gilberto"     ,
            "Toney"        ,
            "Newton"       ,
            "Nelson"       ,
            "Avis"         ,
            "Mitsue"       ,
            "Candelaria"   ,
            "Elena"        ,
            "Griselda"     ,
            "Paige"        ,
            "Sharyn"       ,
            "Lucia"        ,
            "Dreama"       ,
            "Eryn"         ,
            "Britany"      ,
            "Nickie"       ,
            "Tangela"      ,
            "Dena"         ,
            "Susanna"      ,
            "Kitty"        ,
            "Shae"         ,
            "Hillary"      ,
            "Maddie"       ,
            "Sabina"       ,
            "Kathey"       ,
            "Deann"        ,
            "Corazon"      ,
            "Julia"        ,
            "Marvis"       ,
            "Exie"         ,
            "Danelle"      ,
            "Allyn"        ,
            "Kenyetta"     ,
            "Suzette"      ,
            "Lisa"         ,
            "Andria"       ,
            "Shawanda"     ,
            "Corine"       ,
            "Carmelita"    ,
            "Bulah"        ,
            "Tomoko"       ,
            "Nikia"        ,
            "Julianne"     ,
            "Lorri"        ,
            "Alaina"       ,
            "Elyse"        ,
            "Kathie"       ,
            "Kimberlie"    ,
            "Cristin"      ,
            "Nettie"       ,
            "Jennette"     ,
            "Anh"          ,
            "Shayla"
        };
    }
}
