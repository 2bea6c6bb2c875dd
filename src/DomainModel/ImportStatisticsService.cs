/*
 * Records one import run as an ImportStatistics row. StartImportSession creates and saves that
 * row, and the Register methods then attach counts and ImportLogMessage rows to it through the
 * shared _currentImportStatistics field. Counts and messages are silently dropped while no session
 * has been started. RemoveOldLogEntries prunes old runs and old messages on its own, whether or
 * not a session is active.
 */
using System;
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DomainModel
{
	public class ImportStatisticsService : BaseService<ImportStatistics>
	{
		/// <summary>
		/// Set only by StartImportSession and null until then, which makes every Register call a
		/// no-op.
		/// </summary>
		private ImportStatistics _currentImportStatistics;

		public ImportStatisticsService(Session attachToSession)
			: base(attachToSession)
		{
		}

		protected override string GetPrimaryEventKey()
		{
			return "IMPORTSTATISTICS";
		}

		/// <summary>
		/// Runs are deleted by the caller's cutoff, but log messages always by a fixed cutoff of
		/// three months before now, whatever date is passed. Messages are deleted before the runs.
		/// </summary>
		public void RemoveOldLogEntries(DateTime dateToClearOlderThan)
		{
			XPCollection<ImportStatistics> itemsToDelete = new XPCollection<ImportStatistics>(RawItems,
				new BinaryOperator("TrackAdded", dateToClearOlderThan, BinaryOperatorType.Less));
			XPCollection<ImportLogMessage> logEntriesToDelete = new XPCollection<ImportLogMessage>(Session,
				new BinaryOperator("TrackAdded", DateTime.Now.AddMonths(-3), BinaryOperatorType.Less));

			Session.Delete(logEntriesToDelete);
			Session.Delete(itemsToDelete);
		}

		public void StartImportSession()
		{
			_currentImportStatistics = CreateNew();
			_currentImportStatistics.Date = DateTime.Now;
			_currentImportStatistics.Save();
		}

		/// <summary>
		/// Requires StartImportSession to have been called first, since the field is used without a
		/// null check. The reload lets the run's collection reflect the messages saved by
		/// CreateLogMessage.
		/// </summary>
		public void EndImportSession()
		{
			_currentImportStatistics.LogMessages.Reload();
		}

		/// <summary>
		/// Overwrites rather than adds: calling with 5 and then 3 leaves Listings at 3. The other
		/// count methods below work the same way.
		/// </summary>
		public void RegisterImportedListings(int numImported)
		{
			if (_currentImportStatistics != null)
			{
				_currentImportStatistics.Listings = numImported;
				_currentImportStatistics.Save();
			}
		}

		public void RegisterImportedWants(int numImported)
		{
			if (_currentImportStatistics != null)
			{
				_currentImportStatistics.Wants = numImported;
				_currentImportStatistics.Save();
			}
		}

		public void RegisterImportedClients(int numImported)
		{
			if (_currentImportStatistics != null)
			{
				_currentImportStatistics.Clients = numImported;
				_currentImportStatistics.Save();
			}
		}

		public void RegisterImportedInvoices(int numImported)
		{
			if (_currentImportStatistics != null)
			{
				_currentImportStatistics.Invoices = numImported;
				_currentImportStatistics.Save();
			}
		}

		public void RegisterImportedCatalogs(int numImported)
		{
			if (_currentImportStatistics != null)
			{
				_currentImportStatistics.Catalogs = numImported;
				_currentImportStatistics.Save();
			}
		}

		public void RegisterListingLogMessage(string vendorId, string reason)
		{
			CreateLogMessage(vendorId, reason, BusinessObject.Listing);
		}

		public void RegisterClientLogMessage(string vendorId, string reason)
		{
			CreateLogMessage(vendorId, reason, BusinessObject.Client);
		}

		public void RegisterInvoiceLogMessage(string vendorId, string reason)
		{
			CreateLogMessage(vendorId, reason, BusinessObject.Invoice);
		}

		public void RegisterWantLogMessage(string vendorId, string reason)
		{
			CreateLogMessage(vendorId, reason, BusinessObject.Want);
		}

		/// <summary>
		/// Each message is saved at once and linked to the current run through AssociatedImport.
		/// </summary>
		private void CreateLogMessage(string vendorId, string reason, BusinessObject objectSource)
		{
			if (_currentImportStatistics != null)
			{
				ImportLogMessage message = new ImportLogMessage(Session);
				message.AssociatedImport = _currentImportStatistics;
				message.Source = objectSource;
				message.VendorId = vendorId;
				message.Message = reason;
				message.Save();
			}
		}
	}
}
