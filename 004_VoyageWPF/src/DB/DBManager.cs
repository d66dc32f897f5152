using System.Data.EntityClient;
using Model.Repository;
using MSCompactDBModel;

namespace VoyageWPF.DB
{
    /// <summary>
    /// The database file the program works on, shared by every repository as one
    /// MSModelContainer. DataAccessManager, which writes events with plain SQL, is pointed at the
    /// same file.
    /// </summary>
    public static class DBManager
    {
        public static MSModelContainer VoyageEntities { get; private set; }

        public static string FilePath { get; set; }

        public static bool IsConnected
        {
            get { return VoyageEntities != null; }
        }

        /// <summary>
        /// Opens the file; one that is no database of this model fails here with an
        /// EntityException and the previous database stays open.
        /// </summary>
        public static void OpenDatabase(string path)
        {
            var connectionString = new EntityConnectionStringBuilder
            {
                Provider = "System.Data.SqlServerCe.4.0",
                ProviderConnectionString = $"Data Source={path}; Password=<DB_PASSWORD>; Persist Security Info=True;",
                Metadata = "res://*/MSModel.csdl|res://*/MSModel.ssdl|res://*/MSModel.msl"
            };
            var entities = new MSModelContainer(connectionString.ToString());
            entities.Connection.Open();
            entities.Connection.Close();

            VoyageEntities = entities;
            FilePath = path;
            DataAccessManager.Initialize(path);
        }

        /// <summary>
        /// Readies a file just copied from the template: the model's tables are created when the
        /// store does not hold the database yet.
        /// </summary>
        public static void InitializeDatabase()
        {
            if (!VoyageEntities.DatabaseExists())
            {
                VoyageEntities.CreateDatabase();
            }
        }

        public static void SaveChanges()
        {
            VoyageEntities.SaveChanges();
        }
    }
}
