/*
 * Gives callers a static entry point to four remote service operations, plus a typed error for
 * authentication failures, a translator from lookup list items to numeric codes and service enum
 * values, and a TLS certificate callback. Each static method of SoltebexService builds a fresh
 * helper and returns that helper's result unchanged, so no state carries over between calls. The
 * converter methods all go through GetBSACodeForItem, which resolves a code from the item or from
 * its mapping. Each then picks the enum member for that code, or null when the code has no member.
 */
using System;

using HomeBase.SoltebexServices.WantsWebService;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;
using HomeBase.Soltebex.Services.Wants;
using HomeBase.Soltebex.Services.Inventory;
using DevExpress.Xpo;
using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Windows.Forms;
using HomeBase.DomainModel;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using HomeBase.SoltebexServices.ISBNLookupWebService;
using HomeBase.SoltebexServices.ListingsWebService;
using HomeBase.SoltebexServices.UtilityWebService;




namespace HomeBase.SoltebexServices
{
	public class SoltebexService
	{
		public static BelravelServiceResult SendWantUpdatesToSolteBex()
		{
			WantsServiceHelper helper = new WantsServiceHelper();

			return helper.SendUpdates();
		}

		public static BelravelServiceResult SendListingUpdatesToSolteBex()
		{
			ListingServiceHelper helper = new ListingServiceHelper();
			
			return (helper.SendUpdates());
		}

		public static BelravelServiceResult UpdateAllLookupCodes()
		{
			UtilityServiceHelper helper = new UtilityServiceHelper();

			return (helper.UpdateAllLookupCodes());
		}

		public static ISBNLookupResult FindBooksByIsbnSoltebex(string isbn)
		{
			ISBNLookupServiceHelper helper = new ISBNLookupServiceHelper();

			return (helper.FindBooksByIsbnSoltebex(isbn));
		}
	}

	/// <summary>
	/// Carries an AuthenticationError with the exception; no message is passed to the base
	/// Exception, so the message stays at the framework default.
	/// </summary>
	public class SoltebexServiceException : Exception
	{
		/// <summary>
		/// Defaults to UnknownError, though the only constructor always overwrites it.
		/// </summary>
		AuthenticationError _errorCode = AuthenticationError.UnknownError;

		public SoltebexServiceException(AuthenticationError errorCode)
		{
			_errorCode = errorCode;
		}

		public AuthenticationError ErrorCode
		{
			get { return _errorCode; }
		}
	}
	#region ListingBSAConverter
	public class ListingBSAConverter
	{
		/// <summary>
		/// Resolves the code in priority order: the item's own code when the item is owned,
		/// otherwise its mapping's code when that mapping is owned, otherwise 0. Example: an
		/// unowned item whose owned mapping has code 40 yields 40, while a null item, or one whose
		/// mapping is null or unowned, yields 0.
		/// </summary>
		public static int GetBSACodeForItem(LookupListItem listItem)
		{
			if (listItem != null)
			{
				if (listItem.IsBelravelOwned)
				{
					// ItemBelravelCode is read with Value, so an owned item with no code throws here
					// instead of returning 0.
					return listItem.ItemBelravelCode.Value;
				}
				else if (listItem.Mapping != null && listItem.Mapping.IsBelravelOwned)
				{
					return listItem.Mapping.ItemBelravelCode.Value;
				}
			}

			return 0;
		}

		/// <summary>
		/// A resolved code of 0, or any code not listed below, gives null rather than a default
		/// member. For example, a binding whose code resolves to 43 returns null here, even though
		/// GetPrintingCode accepts 43.
		/// </summary>
		public static BindingCode? GetBindingCode(LookupListItem binding)
		{
			switch (GetBSACodeForItem(binding))
			{
				case (39): return BindingCode.Item39;
				case (40): return BindingCode.Item40;
				case (41): return BindingCode.Item41;
				case (42): return BindingCode.Item42;
				case (36): return BindingCode.Item36;
				case (37): return BindingCode.Item37;
			}
			return null;
		}

		public static PrintingCode? GetPrintingCode(LookupListItem printing)
		{
			switch (GetBSACodeForItem(printing))
			{
				case (43): return PrintingCode.Item43;
				case (31): return PrintingCode.Item31;
				case (32): return PrintingCode.Item32;
				case (33): return PrintingCode.Item33;
				case (34): return PrintingCode.Item34;
				case (35): return PrintingCode.Item35;
			}
			return null;
		}

		public static SignatureTypeCode? GetSignatureTypeCode(LookupListItem signature)
		{
			switch (GetBSACodeForItem(signature))
			{
				case (1): return SignatureTypeCode.Item1;
				case (2): return SignatureTypeCode.Item2;
				case (3): return SignatureTypeCode.Item3;
				case (4): return SignatureTypeCode.Item4;
			}
			return null;
		}

		public static ItemConditionCode? GetItemConditionCode(LookupListItem itemCondition)
		{
			switch (GetBSACodeForItem(itemCondition))
			{
				case (5): return ItemConditionCode.Item5;
				case (6): return ItemConditionCode.Item6;
				case (7): return ItemConditionCode.Item7;
				case (8): return ItemConditionCode.Item8;
				case (9): return ItemConditionCode.Item9;
				case (10): return ItemConditionCode.Item10;
				case (11): return ItemConditionCode.Item11;
				case (12): return ItemConditionCode.Item12;
			}
			return null;
		}

		/// <summary>
		/// Accepts 13 to 21 plus 38; 21 and 38 are also the only two values that
		/// ConvertDustJacketToBSACode in WantUpdateHelper emits.
		/// </summary>
		public static JacketConditionCode? GetJacketConditionCode(LookupListItem jacketCondition)
		{
			switch (GetBSACodeForItem(jacketCondition))
			{
				case (13): return JacketConditionCode.Item13;
				case (14): return JacketConditionCode.Item14;
				case (15): return JacketConditionCode.Item15;
				case (16): return JacketConditionCode.Item16;
				case (17): return JacketConditionCode.Item17;
				case (18): return JacketConditionCode.Item18;
				case (19): return JacketConditionCode.Item19;
				case (20): return JacketConditionCode.Item20;
				case (21): return JacketConditionCode.Item21;
				case (38): return JacketConditionCode.Item38;
			}
			return null;
		}

		public static EditionCode? GetEditionCode(LookupListItem edition)
		{
			switch (GetBSACodeForItem(edition))
			{
				case (22): return EditionCode.Item22;
				case (23): return EditionCode.Item23;
				case (24): return EditionCode.Item24;
				case (25): return EditionCode.Item25;
				case (26): return EditionCode.Item26;
				case (27): return EditionCode.Item27;
				case (28): return EditionCode.Item28;
				case (29): return EditionCode.Item29;
				case (30): return EditionCode.Item30;
			}
			return null;
		}
	}
	#endregion //ListingBSAConverter

	public class TrustTestCertificatePolicy
	{

		private static readonly Common.Logging.ILog log = Common.Logging.LogManager.GetLogger(typeof(TrustTestCertificatePolicy));


		#region class public methods



		/// <summary>
		/// Has the shape of the RemoteCertificateValidationCallback delegate and returns true only
		/// when the policy errors are None. Every other combination, such as a name mismatch or a
		/// chain error, is logged as a warning and refused; no certificate is accepted on any other
		/// grounds.
		/// </summary>
		public static bool RemoteCertificateValidationCallback(object sender,
							X509Certificate certificate, X509Chain chain,
			System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
			{
				log.InfoFormat("Accepting certificate issued by {0}.", certificate.Issuer);
				return true;
			}

			log.WarnFormat("Rejecting certificate: {0}.", sslPolicyErrors);
			return false;
		}
		#endregion
	}
}
