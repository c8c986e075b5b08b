namespace GalraNo.Utilities
{
    /// <summary>
    /// The SQLite helper of the token library (014), under the name the video and GPC libraries
    /// use: the constructor sets the static database path every static call then runs on.
    /// </summary>
    public class DBMgrSQLite : TokenLibrary.Utilities.DBMgrSQLite
    {
        public DBMgrSQLite(string databasePath)
            : base(databasePath)
        {
        }
    }
}
