using System.IO;
using HomeBase.DataModel;
using HomeBase.DomainModel;
using Xunit;

namespace HomeBase.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture app;

        public StartTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void StartCopiesStarterDatabaseAndLoadsLookupLists()
        {
            Assert.True(File.Exists(Path.Combine(app.DataFolder, "homebase.sqlite.db")));
            Assert.Equal(5, app.Model.Lists.LanguageList.ListItems.Count);
            Assert.NotNull(app.Model.Lists.GetItemByBelravelCode(LookupListService.LOOKUPLIST_ABETYPECODE_BINDING, 36));
            Assert.True(app.Model.Settings.isTaskOpen(SettingConstants.TASK_SIGN_EULA));
        }
    }
}
