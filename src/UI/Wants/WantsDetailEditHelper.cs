/*
 * Customizes the generic auto-increment detail editor for Want records. New objects and
 * transactions come from the application's Wants model, WantId is filled from that model's next
 * available number, and sticky settings are keyed by field name. On any edit change, each
 * one-of-required adapter revalidates. When a price or manufacture-year bound is validated and
 * loses focus, the other bound of its pair is moved so that min does not exceed max. Editability
 * rules lock WantId under auto-increment or multi-edit, and lock Client when creating from a copy.
 */
using System;
using System.Collections.Generic;
using HomeBase.DataModel.Xpo;
using DevExpress.Xpo;
using HomeBase.DataModel.MetaData;
using HomeBase.DomainModel;
using HomeBase.UI.MetaModel;

namespace HomeBase.UI.Wants {
	public class WantsDetailEditHelper : AutoIncDetailEditHelper {
		public WantsDetailEditHelper() : base("autoinc.want") { }

		public override bool ShowISBNLookupMenuButton {
			get { return true; }
		}

		public override bool ShowPriceComparisonMenuButtn {
			get { return false; }
		}

		public override XPObject CreateNew() {
			return HomeBaseApp.Model.Wants.CreateNew();
		}

		public override HomeBase.DataModel.HBTransaction StartTransaction() {
			return HomeBaseApp.Model.Wants.StartTransaction();
		}

		/// <summary>
		/// The ID is taken from the Wants model rather than derived from the object, so numbering
		/// follows the model's own sequence.
		/// </summary>
		protected override void SetAutoIncInObject(XPObject obj) {
			(obj as Want).WantId = HomeBaseApp.Model.Wants.GetNextAvailableAutoIncVendorID();
		}

		/// <summary>
		/// Converts WantId to int so the base class can read back the assigned number.
		/// </summary>
		protected override int GetAutoIncFromObject(XPObject obj) {
			return Convert.ToInt32((obj as Want).WantId);
		}

		public override void AddNewObjectToMasterCollection(XPObject newObject) {
			// NoOp
		}

		public override string GenerateStickySettingForField(FieldEditorAdapter adapter) {
			return SettingsService.MakeStickyWantSetting(adapter.Field.FieldName);
		}

		public override void ProcessStateChange(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {
			//NoOp
		}

		/// <summary>
		/// Each one-of-required adapter is rechecked on every change, because filling or clearing
		/// one field can satisfy or break the rule for the others in its group.
		/// </summary>
		public override void ProcessEditValueChanged(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
			foreach(FieldEditorAdapter adapter in allAdaptersByFieldName.Values) {
				if(adapter is OneOfRequiredFieldEditorAdapter) {
					adapter.UpdateValidation();
				}
			}
		}

		/// <summary>
		/// The field just edited wins. Raising PriceMin to 50 while PriceMax is 30 sets PriceMax to
		/// 50, and lowering PriceMax to 20 while PriceMin is 40 sets PriceMin to 20.
		/// </summary>
		public override void ProcessEditValueValidatedLossFocus(FieldEditorAdapter changedField, Dictionary<string, FieldEditorAdapter> allAdaptersByFieldName) {
			FieldEditorAdapter priceMinAdapter;
			allAdaptersByFieldName.TryGetValue("PriceMin", out priceMinAdapter);

			FieldEditorAdapter priceMaxAdapter;
			allAdaptersByFieldName.TryGetValue("PriceMax", out priceMaxAdapter);

			FieldEditorAdapter mfgYearMinAdapter;
			allAdaptersByFieldName.TryGetValue("MfgYearMin", out mfgYearMinAdapter);

			FieldEditorAdapter mfgYearMaxAdapter;
			allAdaptersByFieldName.TryGetValue("MfgYearMax", out mfgYearMaxAdapter);

			//while their is duplicate code here, validation of ranges cannot be done
			// with individual required checks
			if(changedField == priceMinAdapter) {
				// The comparison runs only when both bounds hold a value. Because isEmpty counts
				// zero as empty, a bound of 0 never triggers an adjustment.
				if(!isEmpty(priceMinAdapter.EditValue) && !isEmpty(priceMaxAdapter.EditValue)) {
					double min = Convert.ToDouble(priceMinAdapter.FixType(priceMinAdapter.EditValue));
					double max = Convert.ToDouble(priceMaxAdapter.FixType(priceMaxAdapter.EditValue));
					if(min > max) {
						priceMaxAdapter.EditValue = min;
					}
				}
			}
			else if(changedField == priceMaxAdapter) {
				if(!isEmpty(priceMinAdapter.EditValue) && !isEmpty(priceMaxAdapter.EditValue)) {
					double min = Convert.ToDouble(priceMinAdapter.FixType(priceMinAdapter.EditValue));
					double max = Convert.ToDouble(priceMaxAdapter.FixType(priceMaxAdapter.EditValue));
					if(max < min) {
						priceMinAdapter.EditValue = max;
					}
				}
			}
			else if(changedField == mfgYearMinAdapter) {
				if(!isEmpty(mfgYearMinAdapter.EditValue) && !isEmpty(mfgYearMaxAdapter.EditValue)) {
					// Years are compared as integers, and otherwise follow the same rule as the
					// price pair.
					int min = Convert.ToInt32(mfgYearMinAdapter.FixType(mfgYearMinAdapter.EditValue));
					int max = Convert.ToInt32(mfgYearMaxAdapter.FixType(mfgYearMaxAdapter.EditValue));
					if(min > max) {
						mfgYearMaxAdapter.EditValue = min;
					}
				}
			}
			else if(changedField == mfgYearMaxAdapter) {
				if(!isEmpty(mfgYearMinAdapter.EditValue) && !isEmpty(mfgYearMaxAdapter.EditValue)) {
					int min = Convert.ToInt32(mfgYearMinAdapter.FixType(mfgYearMinAdapter.EditValue));
					int max = Convert.ToInt32(mfgYearMaxAdapter.FixType(mfgYearMaxAdapter.EditValue));
					if(max < min) {
						mfgYearMinAdapter.EditValue = max;
					}
				}
			}
		}

		/// <summary>
		/// Null, an empty string, and a boxed double or decimal equal to zero count as empty. Any
		/// other type, such as an int, is never empty, even at zero.
		/// </summary>
		private bool isEmpty(object o) {
			if(o == null) {
				return true;
			}
			else if(o is string && (o as string) == string.Empty) {
				return true;
			}
			else if(o is double && (double)o == 0) {
				return true;
			}
			else if(o is decimal && (decimal)o == 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// WantId is locked when auto-increment assigns it or when several records are edited at
		/// once. Client is locked for copies. Otherwise the field's ReadOnlyInUI flag decides.
		/// </summary>
		public override bool CanEditField(FieldEditorAdapter adapter, EditMode inMode) {
			if(adapter.Field.FieldName == "WantId") {
				if(IsAutoInc) {
					return false;
				}
				if(inMode == EditMode.MultiEdit) {
					return false;
				}
			}
			if(Utilities.StringEval.IsEqual(adapter.Field.FieldName, "Client")) {
				// the object is already created  and we dont  want to repickup the default
				if(IsCreatingFromCopy) {
					return false;
				}
			}
			return !adapter.Field.ReadOnlyInUI;
		}

		/// <summary>
		/// Client always takes its sticky value, even where CanEditField would lock it. Every other
		/// field copies only if it is editable.
		/// </summary>
		public override bool CanCopyFromSticky(FieldEditorAdapter adapter, EditMode inMode) {
			if(Utilities.StringEval.IsEqual(adapter.Field.FieldName, "Client")) {
				return true;
			}
			else {
				return CanEditField(adapter, inMode);
			}
		}

		public override bool IsUploadable() {
			return true;
		}

		/// <summary>
		/// Defaults count as unchanged only when the ListingType edit value equals the model's
		/// default listing type. Any other value, or a null adapter, gives false.
		/// </summary>
		public override bool AreDefaultValuesUnchanged(Dictionary<string, FieldEditorAdapter> adaptersByFieldName) {
			FieldEditorAdapter ila = adaptersByFieldName["ListingType"];
			if(ila != null) {
				if(HomeBaseApp.Model.Lists.DefaultListingType.Equals(ila.EditValue)) {
					return true;
				}
			}
			return false;
		}
	}
}
