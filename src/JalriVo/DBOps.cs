using System.IO;
using Microsoft.Data.Sqlite;

namespace JalriVo
{
    /// <summary>
    /// The database step of start-up (GameGeneral.Init).
    /// </summary>
    public sealed class DBOps
    {
        /// <summary>
        /// Start-up clears it before the database step; nothing in the library reads it yet.
        /// </summary>
        public static bool bTest;

        public static string DBFile()
        {
            return Path.Combine(GameGeneral.sDBPath, "DB.db3");
        }

        /// <summary>
        /// Makes the database folder and the database when they are missing, and gives the database
        /// every table of the schema that ships with the library that it lacks.
        /// </summary>
        public static void InitDB()
        {
            if (!Directory.Exists(GameGeneral.sDBPath))
            {
                Directory.CreateDirectory(GameGeneral.sDBPath);
            }
            string schema;
            using (Stream stream = typeof(DBOps).Assembly.GetManifestResourceStream("Schema.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                schema = reader.ReadToEnd();
            }
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + DBFile()))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = schema;
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
