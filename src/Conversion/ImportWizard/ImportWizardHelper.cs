using System;
using System.IO;
using Common.Logging;

namespace HomeBase.Conversion.ImportWizard
{
	/// <summary>
	/// Locates the old-version data file and carries the import choices (source file, purge, ID
	/// generation) between wizard steps.
	/// </summary>
	public class ImportWizardHelper
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(ImportWizardHelper));

		private string homebaseDirectory = "";
		private string homebaseFile = "";
		private string sourceFile;
		private bool purgeBooks = false;
		private bool generateBookIDs = false;

		/// <summary>
		/// The temp directory is created up front so the later import steps can write their
		/// intermediate XML files into it.
		/// </summary>
		public ImportWizardHelper()
		{
			EnsureTempDirectoryExists();
		}

		/// <summary>
		/// Ensure the temporary directory exists on the computer.
		/// </summary>
		private static void EnsureTempDirectoryExists()
		{
			if (!Directory.Exists(Constants.DIR_TEMPDATA))
			{
				Directory.CreateDirectory(Constants.DIR_TEMPDATA);
			}
		}

		/// <summary>
		/// Try to find the Homebase 2.3 data file.  If it is found, return the path that contains
		/// the file.  If not, return string.empty.  If the HomebaseFile proper is set, check the file 
		/// containing the file.  If it exists, then use that.  If not, find the file in the Homebase program 
		/// directory.
		/// 
		/// The homebaseDataFile property is returned.
		/// </summary>
		/// <returns></returns>
		public string findOldHBDataFile()
		{
			string foundDataFile = "";

			// Only an empty path triggers the search; a path set through HomebaseFile is returned
			// unchanged, even if no file exists there.
			if (homebaseFile.Equals(""))
			{
				// See if the Homebase 2.3 data file exists in "Program Files/Homebase"
				string defaultHomebaseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "HomeBase");
				if (Directory.Exists(defaultHomebaseDir))
				{
					string defaultDataFile = Path.Combine(defaultHomebaseDir, "hbdata.hbd");
					if (!File.Exists(defaultDataFile))
					{
						log.InfoFormat("Could not locate Homebase 2.3 Data file in default location ({0}).", defaultDataFile);
					}
					else
					{
						homebaseDirectory = defaultHomebaseDir;
					}
				}
				// homebaseDirectory is set only when the default data file exists, so this search
				// runs only after that check succeeds.
				if ((homebaseDirectory != null) && (!homebaseDirectory.Equals("")))
				{
					string[] foundDataFiles = Directory.GetFiles(homebaseDirectory, "hbdata.hbd");
					if (foundDataFiles.Length > 0)
					{
						foundDataFile = foundDataFiles[0];
					}
				}
				// Caches the result; if nothing was found this stays empty and the search runs
				// again on the next call.
				homebaseFile = foundDataFile;
			}

			return homebaseFile;
		}

		public void CleanupTemporaryFiles()
		{
			// File.Delete does not throw for a missing file, so cleanup can run whether or not an
			// import produced every file.
			try
			{
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_BOOKSFILE);
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_WANTSFILE);
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_CLIENTSFILE);
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_INVOICESFILE);
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_CATALOGSFILE);
				System.IO.File.Delete(Constants.TEMP_HOMEBASE_CATSFILE);
				if (System.IO.Directory.Exists(Constants.DIR_TEMPDATA))
				{
					// Recursive delete also removes any other files left in the temp directory.
					System.IO.Directory.Delete(Constants.DIR_TEMPDATA, true);
				}
			}
			catch(Exception ex)
			{
				// Cleanup failures are logged and swallowed so they never abort the wizard.
				log.Error("Error occured deleting temporary files", ex);
			}
		}

		#region Properties

		public string HomebaseFile
		{
			get { return homebaseFile; }
			set { homebaseFile = value; }
		}

		public string SourceFile
		{
			get { return sourceFile; }
			set { sourceFile = value; }
		}

        public bool GenerateBookIDs
        {
            get { return generateBookIDs; }
            set { generateBookIDs = value; }
        }

        public bool PurgeBooks
        {
            get { return purgeBooks; }
            set { purgeBooks = value; }
        }

        #endregion
    }
}
