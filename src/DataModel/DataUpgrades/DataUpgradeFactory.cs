using System.Collections.Generic;

namespace HomeBase.DataModel.DataUpgrades
{
    public class DataUpgradeFactory
    {
        /// <summary>
        /// Return the list of data upgrade classes that need to be applied for the given dataModelVersion.
        /// </summary>
        /// <param name="currentVersionNumber">Current data model version.</param>
        /// <returns>List of data upgrades to apply.</returns>
        public static List<IDataUpgrade> GetDataUpgradesForVersion(int currentVersionNumber)
        {
            List<IDataUpgrade> upgrades = new List<IDataUpgrade>();

            switch (currentVersionNumber)
            {
                case 0:
                    upgrades.Add(new Beta1DataUpgrade());
                    upgrades.Add(new Version1DataUpgrade());
                    break;
            }

            return upgrades;
        }
    }
}
