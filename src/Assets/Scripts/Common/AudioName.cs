/*
 * Holds interface sound names as static string fields whose values equal their field names. The
 * fields are static and not readonly, so any code can reassign one at runtime and change which
 * sound its callers play.
 */
namespace Common.Audio
{
    /// <summary>
    /// 界面音效名（AudioManager.PlaySoundEffect 按名称播放）
    /// </summary>
    public struct AudioName
    {
        /// <summary>
        /// Renaming a field does not change its string value, so the sound played stays the same.
        /// </summary>
        public static string menu_click1 = "menu_click1";
        public static string menu_click2 = "menu_click2";
        public static string menu_building = "menu_building";
        public static string menu_jzsj = "menu_jzsj";
        public static string menu_jzsjwc = "menu_jzsjwc";
        public static string menu_turn = "menu_turn";
        public static string Close01 = "Close01";
        public static string Return = "Return";
        public static string dianji2 = "dianji2";
        public static string MainViewBJ = "MainViewBJ";
        public static string Refine = "Refine";
        public static string Breakthrough = "Breakthrough";
        public static string Generals_Sup = "Generals_Sup";
        public static string Generals_Tup = "Generals_Tup";
        public static string Generals_click2 = "Generals_click2";
        public static string Acquisition_food = "Acquisition_food";
        public static string Acquisition_gem = "Acquisition_gem";
        public static string Acquisition_gold = "Acquisition_gold";
        public static string Acquisition_potion = "Acquisition_potion";
    }
}
