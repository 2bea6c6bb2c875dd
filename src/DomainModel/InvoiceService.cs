/*
 * Provides Invoice persistence on top of BaseService. It adds lookup by InvoiceId, a delete that
 * also removes an invoice's listing links, and a transactional purge of all invoices.
 */
using DevExpress.Xpo;
using DevExpress.Data.Filtering;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.DataModel;

namespace HomeBase.DomainModel
{
	public sealed class InvoiceService : BaseService<Invoice>
	{
		// Basic CRUD is provided, simple named queries and writes can go here as well		
		public InvoiceService(Session attachToSession)
			: base(attachToSession, "autoinc.invoice")
		{
		}

		protected override string GetPrimaryEventKey()
		{
			return "INVOICES";
		}

		protected override bool IsExistingVendorId(string idToCheck)
		{
			CriteriaOperator theCriteria = new BinaryOperator("InvoiceId", idToCheck);
			// InTransaction evaluation also counts invoices created or changed in this session but
			// not yet committed.
			XPCollection<Invoice> resultSet = new XPCollection<Invoice>(PersistentCriteriaEvaluationBehavior.InTransaction, Session, theCriteria);
			return (resultSet.Count != 0);
		}

		public override void Delete(Invoice objectToDelete)
		{
			// Listing links are deleted before the invoice they belong to.
			Session.Delete(objectToDelete.ListingLinks);
			Session.Delete(objectToDelete);
		}

		/// <summary>
		/// Returns the first match, or null when the id has no value or nothing matches.
		/// </summary>
		public Invoice GetInvoiceByInvoiceID(string invoiceId)
		{
			if (invoiceId.HasValue())
			{
				CriteriaOperator theCriteria = new BinaryOperator("InvoiceId", invoiceId);
				XPCollection<Invoice> items = new XPCollection<Invoice>(Session, RawItems, theCriteria);
				if (items.Count > 0)
				{
					return items[0];
				}
			}
			return null;
		}

		public void ReloadInvoiceItems()
		{
			foreach (Invoice item in this.RawItems)
			{
				item.ListingLinks.Reload();
			}
		}

		public void PurgeAllInvoices()
		{
			using (HBTransaction transaction = this.StartTransaction())
			{
				DeleteAll();
				// Commit is reached only if DeleteAll returns without throwing.
				transaction.Commit();
			}
		}
	}
}
