/*
 * Runs after Beta1DataUpgrade for data version 0. It ensures that the weight unit, size and client
 * type lookup lists have sort values, all in one Lists transaction, reporting progress as three
 * steps. If any listings already exist, it also turns off the first-launch import wizard setting.
 */
using System;
using HomeBase.UI.BackgroundWorkers;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.DataModel.DataUpgrades
{
    public class Version1DataUpgrade : IDataUpgrade
    {
        #region Public Functions

        public void UpgradeData(BackgroundProgressWorker worker)
        {
            // The progress total is fixed at 3, one step per list type, with step 0 shown before
            // any work starts.
            worker.CalculateAndUpdateProgress(3, 0, DisplayMessages.Status_Upgrading);

            // Commit is reached only if every step succeeds; an exception leaves the using block
            // through Dispose without committing.
            using (HBTransaction t = HomeBaseApp.Model.Lists.StartTransaction())
            {
                HomeBaseApp.Model.Lists.EnsureListTypeHasSortValues(HomeBaseApp.Model.Lists.WeightUnitList);
                worker.CalculateAndUpdateProgress(3, 1, String.Format("{0}{1}{2}",
                    DisplayMessages.Status_Upgrading,
                    BackgroundProgressWorker.CalculatePercent(3, 1),
                    UserInterface.PercentComplete
                    ));

                HomeBaseApp.Model.Lists.EnsureListTypeHasSortValues(HomeBaseApp.Model.Lists.SizeList);
                worker.CalculateAndUpdateProgress(3, 2, String.Format("{0}{1}{2}",
                    DisplayMessages.Status_Upgrading,
                    BackgroundProgressWorker.CalculatePercent(3, 2),
                    UserInterface.PercentComplete
                    ));

                HomeBaseApp.Model.Lists.EnsureListTypeHasSortValues(HomeBaseApp.Model.Lists.ClientTypeList);
                worker.CalculateAndUpdateProgress(3, 3, String.Format("{0}{1}{2}",
                    DisplayMessages.Status_Upgrading,
                    BackgroundProgressWorker.CalculatePercent(3, 3),
                    UserInterface.PercentComplete
                    ));

                // Disable Import after done upgrading data if the database is not empty
                if (HomeBaseApp.Model.Listings.GetAllItems().Count > 0)
                {
                    // This setting is written inside the same transaction, so it is stored only if
                    // the commit below runs.
                    HomeBaseApp.Model.Settings.SetBoolSetting("firstlaunch.showimportwizard", false);
                }

                t.Commit();
            }

            // After the commit, the final report repeats step 3 of 3 with the plain status text,
            // without the percentage.
            worker.CalculateAndUpdateProgress(3, 3, DisplayMessages.Status_Upgrading);
        }

        #endregion
    }
}
