// Stand-in for SQLite4Unity3d.SQLiteConnection (sqlite-net for Unity): a thin subclass of sqlite-net-pcl's
// SQLite.SQLiteConnection, opening (and creating) the database file at the given path.
namespace SQLite4Unity3d
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(string databasePath) : base(databasePath) { }
    }
}
