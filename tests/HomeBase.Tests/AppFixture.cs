using System;
using System.IO;
using HomeBase.DomainModel;
using Xunit;

namespace HomeBase.Tests
{
    /// <summary>
    /// Starts the program's model once for all tests, as HomeBaseApp does, on a new data folder
    /// holding a copy of the starter database.
    /// </summary>
    public class AppFixture
    {
        public AppFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "homebase-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOMEBASE_DATA", DataFolder);
            HomeBaseApp.InitializeModel();
        }

        public string DataFolder { get; private set; }

        public ApplicationModel Model
        {
            get { return HomeBaseApp.Model; }
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
