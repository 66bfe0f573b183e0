using System.Collections.Concurrent;
using Microsoft.Data.Sqlite;

namespace JalriVo
{
    /// <summary>
    /// A scenario over one SQLite database with the library's schema (DB/Schema.sql). It keeps one
    /// connection to it open, and what its units read from it once.
    /// </summary>
    public sealed class Scenario
    {
        public ConcurrentDictionary<string, XSection[]> Cache_XSections;

        public int? MaxRisingMineRange_meters;

        private ConcurrentDictionary<string, ActiveUnit> dictActiveUnits;

        private string sDBFile;

        private SqliteConnection cDBConnection;

        /// <summary>
        /// The database file must exist; DBOps.DBFile() names the one that start-up makes.
        /// </summary>
        public Scenario(string dbFile)
        {
            sDBFile = dbFile;
            Cache_XSections = new ConcurrentDictionary<string, XSection[]>();
            dictActiveUnits = new ConcurrentDictionary<string, ActiveUnit>();
        }

        public SqliteConnection DBConnection()
        {
            if (cDBConnection == null)
            {
                SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
                builder.DataSource = sDBFile;
                builder.Mode = SqliteOpenMode.ReadWrite;
                cDBConnection = new SqliteConnection(builder.ToString());
                cDBConnection.Open();
            }
            return cDBConnection;
        }

        public ConcurrentDictionary<string, ActiveUnit> GetActiveUnits()
        {
            return dictActiveUnits;
        }

        /// <summary>
        /// A new weapon built from the database, or null when the id is not there.
        /// </summary>
        public Weapon NewWeapon(int weaponDBID)
        {
            Scenario theScen = this;
            return Weapon.NewWeapon(ref theScen, weaponDBID);
        }
    }
}
