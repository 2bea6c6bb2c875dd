/*
 * Pairs a custom text with the lookup list item it is mapped to, an optional existing item and a
 * confirmation flag. Equality and hashing use only the custom text. An item counts as mapped only
 * when it is set and is not LookupListService.FakeUnMappedListItem.
 */
using System;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
	public class LookupListItemMapping : IEquatable<LookupListItemMapping>
	{
		private string customText;
		private bool isConfirmedMap = false;

		public string CustomText
		{
			get
			{
				return customText;
			}
			set
			{
				customText = value;
			}
		}



		public LookupListItem MappedBelravelAttribute
		{
			get
			{
				return mappedBelravelAttribute;
			}
			set
			{
				mappedBelravelAttribute = value;
			}
		}

		public bool IsListItemMapped
		{
			get
			{
				return (this.mappedBelravelAttribute != null && ! this.mappedBelravelAttribute.Equals(LookupListService.FakeUnMappedListItem));
			}
		}

		public bool IsConfirmedMap
		{
			get
			{
				return isConfirmedMap;
			}
			set
			{
				isConfirmedMap = value;
			}
		}

		public bool IsExistingListItem
		{
			get
			{
				return !(existingListItem == null);
			}
		}


		/// <summary>
		/// Compares only the custom text through StringEval.IsEqual; the mapped and existing items
		/// and the confirmation flag are ignored.
		/// </summary>
		public bool Equals(LookupListItemMapping other)
		{
			return StringEval.IsEqual(this.customText, other.customText);
		}

		public override bool Equals(object obj)
		{
			LookupListItemMapping other = obj as LookupListItemMapping;
			return other != null && Equals(other);
		}

		public override int GetHashCode()
		{
			// A null text hashes the same as an empty string.
			return (this.customText ?? string.Empty).GetHashCode();
		}

		public void SetExistingLookupListItem(LookupListItem listItem)
		{
			this.existingListItem = listItem;
		}

		private LookupListItem mappedBelravelAttribute = null;
		private LookupListItem existingListItem = null;
	}
}
