/*
 * Opens the game's SQLite database lazily on the first read of Connection and caches it in a
 * static field. In the editor the file sits in the project folder, one level above Assets;
 * elsewhere it sits under the persistent data path. Setup creates the GameData table and inserts
 * or replaces the default GameData row.
 */
using UnityEngine;
using QFramework;

namespace SQLite4Unity3d
{
    public class SqliteLoder
    {
        #region 单例访问

        public static SQLiteConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    InitDatabase();
                }

                return _connection;
            }
        }

        /// <summary>
        /// 文件名
        /// </summary>
        private const string dbName = "Database.db";

        /// <summary>
        /// 游戏数据
        /// </summary>
        static SQLiteConnection _connection = null;

        static void InitDatabase()
        {
            string sqlitePath;

            if (Application.isEditor)
            {
                sqlitePath = Application.dataPath + "/../" + dbName;
            }
            else
            {
                sqlitePath = Application.persistentDataPath + "/" + dbName;
            }

            Debug.Log("数据库路径:" + sqlitePath);
            // If this constructor throws, _connection stays null, so the next read of Connection
            // tries again.
            _connection = new SQLiteConnection(sqlitePath);
            _connection.CreateTable<GameData>();
            _connection.InsertOrReplace(_gameData);
        }

        #endregion


        #region 游戏数据

        static GameData _gameData = new GameData();

        #endregion
    }
}
