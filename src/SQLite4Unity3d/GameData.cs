using SQLite;

namespace SQLite4Unity3d
{
    /// <summary>
    /// 游戏数据. The save database holds one row, so the key defaults to 1 and InsertOrReplace
    /// overwrites it.
    /// </summary>
    public class GameData
    {
        [PrimaryKey]
        public int Id { get; set; } = 1;
    }
}
