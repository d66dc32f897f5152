using System.Data.EntityClient;
using Model.Repository;
using MSCompactDBModel;
using VoyageWPF.ViewModel;

namespace VoyageWPF.DB
{
    /// <summary>
    /// The database file the program works on, shared by every repository as one
    /// MSModelContainer. DataAccessManager, which writes events with plain SQL, is pointed at the
    /// same file.
    /// </summary>
    public static class DBManager
    {
        private static string _filePath;

        public static MSModelContainer VoyageEntities { get; private set; }

        /// <summary>
        /// Setting it while a database is open points that open database at the file: the same
        /// MSModelContainer, its store connection (closed between calls) and DataAccessManager.
        /// </summary>
        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                if (VoyageEntities != null)
                {
                    initializeDataAccess(value);
                    ((EntityConnection)VoyageEntities.Connection).StoreConnection.ConnectionString = storeConnectionString(value);
                }
                _filePath = value;
            }
        }

        public static bool IsConnected
        {
            get { return VoyageEntities != null; }
        }

        /// <summary>
        /// Opens the file and reads its mark names; one that is no database of this model fails
        /// here with an EntityException and the previous database stays open.
        /// </summary>
        public static void OpenDatabase(string path)
        {
            var connectionString = new EntityConnectionStringBuilder
            {
                Provider = "System.Data.SqlServerCe.4.0",
                ProviderConnectionString = storeConnectionString(path),
                Metadata = "res://*/MSModel.csdl|res://*/MSModel.ssdl|res://*/MSModel.msl"
            };
            var entities = new MSModelContainer(connectionString.ToString());
            entities.Connection.Open();
            entities.Connection.Close();
            initializeDataAccess(path);

            VoyageEntities = entities;
            _filePath = path;
            MarkDescriptionDictionaryViewModel.Instance.UpdateRecords();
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

        private static string storeConnectionString(string path)
        {
            return $"Data Source={path}; Password=<DB_PASSWORD>; Persist Security Info=True;";
        }

        /// <summary>
        /// A file that DataAccessManager cannot read leaves it on the database open before.
        /// </summary>
        private static void initializeDataAccess(string path)
        {
            try
            {
                DataAccessManager.Initialize(path);
            }
            catch
            {
                if (_filePath != null)
                    DataAccessManager.Initialize(_filePath);
                throw;
            }
        }
    }
}
