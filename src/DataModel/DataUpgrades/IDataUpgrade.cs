/*
 * Contract for a data upgrade step that receives a background progress worker.
 */
using HomeBase.UI.BackgroundWorkers;

namespace HomeBase.DataModel.DataUpgrades
{
    public interface IDataUpgrade 
    {
        void UpgradeData(BackgroundProgressWorker worker);
    }
}
