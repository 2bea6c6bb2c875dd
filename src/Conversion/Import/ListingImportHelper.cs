using System;
using System.Collections;
using System.Collections.Generic;

using DevExpress.Xpo;
using log4net;

using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;

namespace HomeBase.Conversion.Import {
	
	/// <summary>
	/// This class contains several methods that are used by the import engine to convert incoming listing data into
	/// the correct types or codes.
	/// </summary>
	public class ListingImportHelper {
        
        #region Private member variables

        private Hashtable bindingMappings; 
        private Hashtable bookConditionMappings; 
		private Hashtable jacketConditionMappings; 
		private Hashtable editionMappings;
		private Hashtable printingMappings;
		private Hashtable signatureMappings;

		/// <summary>
		/// These five arrays are static, so a set call on any instance changes matching for every
		/// instance; they stay null until set, and the match methods then throw.
		/// </summary>
		private static string[] firstEdStrings = new string[] {"1stEdition","FirstEdition","1ed"};
		private static string[] secondEdStrings = new string[] {"2ndEdition","SecondEdition","2ed"};
		private static string[] thirdEdStrings = new string[] {"3rdEdition","ThirdEdition","3ed"};
		private static string[] fourthEdStrings = new string[] {"4thEdition","FourthEdition","4ed"};
		private static string[] fifthEdStrings = new string[] {"5thEdition","FifthEdition","5ed"};

		// for locations
		private ArrayList fileLocationList; 

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ListingImportHelper));

        #endregion Private member variables

		/// <summary>
		/// Don't forget to call the setMethods on this class
		/// </summary>
		public ListingImportHelper() {
			// Every map starts empty, so MapAllLookupListItems does nothing for a type whose
			// setter was never called.
			bindingMappings = new Hashtable();
			bookConditionMappings = new Hashtable();
			jacketConditionMappings = new Hashtable();
			editionMappings = new Hashtable();
			printingMappings = new Hashtable();
			signatureMappings = new Hashtable();
			fileLocationList = new ArrayList();
		}

		/// <summary>
		/// Sets the different mapping hashtables, with the key as the code in the import file
		/// and the value as the HomeBase code to use for the given Listing.
		/// </summary>
		public void setBindingMappings(Hashtable mappings) {
			bindingMappings = mappings;
		}
		public void setBookConditionMappings(Hashtable mappings) {
			bookConditionMappings = mappings;
		}
		public void setJacketConditionMappings(Hashtable mappings) {
			jacketConditionMappings = mappings;
		}
		public void setEditionMappings(Hashtable mappings) {
			editionMappings = mappings;
		}
		public void setPrintingMappings(Hashtable mappings) {
			printingMappings = mappings;
		}
		public void setSignatureMappings(Hashtable mappings) {
            signatureMappings = mappings;
		}
		public void setLocationList(ArrayList list) {
            fileLocationList = list;
		}
		public List<LookupListItemMapping> BindingMappings { set { bindingMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> BookConditionMappings { set { bookConditionMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> JacketConditionMappings { set { jacketConditionMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> EditionMappings { set { editionMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> PrintingMappings { set { printingMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> SignatureMappings { set { signatureMappings = ToHashtable(value); } }
		public List<LookupListItemMapping> LocationList {
			set {
				fileLocationList = new ArrayList();
				if (value != null) foreach (LookupListItemMapping m in value) if (m.CustomText.HasValue()) fileLocationList.Add(m.CustomText);
			}
		}

		/// <summary>
		/// File value -> label of the HomeBase item chosen for it (null when not mapped).
		/// </summary>
		private static Hashtable ToHashtable(List<LookupListItemMapping> mappings) {
			Hashtable table = new Hashtable();
			if (mappings != null) {
				foreach (LookupListItemMapping m in mappings) {
					if (m.CustomText.HasValue() && !table.ContainsKey(m.CustomText)) {
						table.Add(m.CustomText, m.IsListItemMapped ? m.MappedBelravelAttribute.Label : null);
					}
				}
			}
			return table;
		}
		public void setFirstEdStrings(String[] strings) {
			firstEdStrings = strings;
        }
        public void setSecondEdStrings(String[] strings) {
			secondEdStrings = strings;
        }
        public void setThirdEdStrings(String[] strings) {
			thirdEdStrings = strings;
        }
        public void setFourthEdStrings(String[] strings) {
			fourthEdStrings = strings;
        }
        public void setFifthEdStrings(String[] strings) {
			fifthEdStrings = strings;
        }

        #region Listing ID

        public static string GetNextListingID() {
            return  HomeBaseApp.Model.Listings.GetNextAutoIncVendorID().ToString();
        } 

		#endregion Listing ID

		#region Edition Hashtable initializer methods
		/// <summary>
		/// Returns true if the given editionStr matches one of the 
		/// possible match strings for the first edition constant codes.
		/// </summary>
		public bool matchesFirstEdition(String editionStr) {
			// Spaces and dots are stripped from both sides and case is ignored, so "1st Ed."
			// matches "1 st ed".
			foreach (String firstEdString in firstEdStrings) {
				String firstEdStr = firstEdString.Replace(" ", "").Replace(".", "");
				String editionStrStr = editionStr.Replace(" ", "").Replace(".", "");
				if (StringEval.IsEqualNoCase(firstEdStr, editionStrStr)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true if the given editionStr matches one of the 
		/// possible match strings for the second edition constant codes.
		/// </summary>
		public bool matchesSecondEdition(String editionStr) {
			foreach (String secondEdString in secondEdStrings) {
                String secondEdStr = secondEdString.Replace(" ", "").Replace(".", "");
				String editionStrStr = editionStr.Replace(" ", "").Replace(".", "");
                if (StringEval.IsEqualNoCase(secondEdStr, editionStrStr))
                {
                    return true;
                }
			}
			return false;
		}

		/// <summary>
		/// Returns true if the given editionStr matches one of the 
		/// possible match strings for the third edition constant codes.
		/// </summary>
		public bool matchesThirdEdition(String editionStr) {
			foreach (String thirdEdString in thirdEdStrings) {
                String thirdEdStr = thirdEdString.Replace(" ", "").Replace(".", "");
				String editionStrStr = editionStr.Replace(" ", "").Replace(".", "");
                if (StringEval.IsEqualNoCase(thirdEdStr, editionStrStr))
                {
                    return true;
                }
			}
			return false;
		}

		/// <summary>
		/// Returns true if the given editionStr matches one of the 
		/// possible match strings for the fourth edition constant codes.
		/// </summary>
		public bool matchesFourthEdition(String editionStr) {
			foreach (String fourthEdString in fourthEdStrings) {
                String fourthEdStr = fourthEdString.Replace(" ", "").Replace(".", "");
				String editionStrStr = editionStr.Replace(" ", "").Replace(".", "");
                if (StringEval.IsEqualNoCase(fourthEdStr, editionStrStr))
                {
                    return true;
                }
			}
			return false;
		}

		/// <summary>
		/// Returns true if the given editionStr matches one of the 
		/// possible match strings for the fifth edition constant codes.
		/// </summary>
		public static bool matchesFifthEdition(String editionStr) {
			// Static unlike its siblings; it works only because the array it reads is static too.
			foreach (String fifthEdString in fifthEdStrings) {
                String fifthEdStr = fifthEdString.Replace(" ", "").Replace(".", "");
				String editionStrStr = editionStr.Replace(" ", "").Replace(".", "");
                if (StringEval.IsEqualNoCase(fifthEdStr, editionStrStr))
                {
                    return true;
                }
			}
			return false;
		}
		#endregion

		#region Lookup List Mapping related methods
        public void MapAllLookupListItems(){
            // All list mappings share one transaction; an exception before Commit leaves every
            // list unchanged.
            using (HBTransaction t = HomeBaseApp.Model.Lists.StartTransaction()) {
                int nextAvailableSortSequence = 0;

			    // need to figure out the next available user manageable sortsequence for each type of lookuplist 
			    nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.BindingList);
                MapLookupItemCodes(bindingMappings, HomeBaseApp.Model.Lists.BindingList, nextAvailableSortSequence);

			    nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.BookConditionList);
                MapLookupItemCodes(bookConditionMappings, HomeBaseApp.Model.Lists.BookConditionList, nextAvailableSortSequence);

			    nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.JacketConditionList);
			    MapLookupItemCodes(jacketConditionMappings, HomeBaseApp.Model.Lists.JacketConditionList, nextAvailableSortSequence);

			    nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.EditionList);
			    MapEditionCodes(nextAvailableSortSequence);

			    nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.PrintingList);
                MapLookupItemCodes(printingMappings, HomeBaseApp.Model.Lists.PrintingList, nextAvailableSortSequence);

                nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.SignatureList);
                MapLookupItemCodes(signatureMappings, HomeBaseApp.Model.Lists.SignatureList, nextAvailableSortSequence);

                // locations list is flat and doesn't do the type of mappings that are done in the other types
                nextAvailableSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.LocationList);
                MapLocationCodes(nextAvailableSortSequence);
                
                t.Commit();
            }
        }

		/// <summary>
		/// Returns the matching HomeBase LookupListItem that has the Value that we're trying to
		/// find for a given LookupListType, or null if not found.
		/// </summary>
		public static LookupListItem GetLookupListItemForValue (LookupListType lookupListType, String valueToFind) {
			// An empty or null value returns null without scanning; the label comparison uses
			// IsEqual and the first match wins.
			if (valueToFind.HasValue()){
                foreach (LookupListItem lookupListItem in lookupListType.ListItems) {
				    if (valueToFind.IsEqual(lookupListItem.Label)) {
					    return lookupListItem;
				    }
			    }
			}
			return null;
		}

        /// <summary>
        /// Returns the matching HomeBase LookupListItem that has the BelravelCode that we're trying to
        /// find for a given LookupListType, or null if not found.
        /// </summary>
        public static LookupListItem GetLookupListItemForBelravelCode(LookupListType lookupListType, String valueToFind)
        {
            if (valueToFind.HasValue())
            {
                foreach (LookupListItem lookupListItem in lookupListType.ListItems)
                {
                    // ItemBelravelCode is compared as text, so the value must be the plain integer
                    // form, for example "3".
                    if (valueToFind.IsEqual(lookupListItem.ItemBelravelCode.ToString()))
                    {
                        return lookupListItem;
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Locations are matched by exact, case-sensitive label; unmatched ones are appended with
		/// increasing UserSortSequence.
		/// </summary>
		public void MapLocationCodes(int nextSeqNum) {
            foreach (String targetLocation in fileLocationList) {
                LookupListItem location = null;
				bool foundInMasterLocationList = false;
				bool isBELRAVELOwned = false;
                foreach (LookupListItem foundLocation in HomeBaseApp.Model.Lists.LocationList.ListItems) {
                    if (targetLocation.Equals(foundLocation.Label)) {
						location = foundLocation;
						foundInMasterLocationList = true;
						if (foundLocation.IsBelravelOwned) {
							isBELRAVELOwned = true;
						}
						break;
                    }
                }
                if (!foundInMasterLocationList) {
					// A created item is new, so isBELRAVELOwned stays false and the label is set below.
					location = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.LocationList);
					location.Parent = null;
					location.UserSortSequence = nextSeqNum++;
					HomeBaseApp.Model.Lists.LocationList.ListItems.Add(location);
                }
				// don't mess with BELRAVEL owned ones
				if (location != null && !isBELRAVELOwned) {
					location.IsBelravelOwned = false;
					location.Label = StringUtil.Trim(targetLocation, 200);
				}
                // Every visited location is saved, including BELRAVEL-owned ones that were left
                // unchanged.
                location.Save();
            }
		}

		public void MapEditionCodes(int nextSeqNum) {
            LookupListItem firstEdMapTarget = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LookupListType.ListTypeEnum.Edition, (int)BelravelBSACodes.EDITION_1ST);
            LookupListItem secondEdMapTarget = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LookupListType.ListTypeEnum.Edition, (int)BelravelBSACodes.EDITION_2ND);
            LookupListItem thirdEdMapTarget = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LookupListType.ListTypeEnum.Edition, (int)BelravelBSACodes.EDITION_3RD);
            LookupListItem fourthEdMapTarget = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LookupListType.ListTypeEnum.Edition, (int)BelravelBSACodes.EDITION_4TH);
            LookupListItem fifthEdMapTarget = HomeBaseApp.Model.Lists.GetItemByBelravelCode((int)LookupListType.ListTypeEnum.Edition, (int)BelravelBSACodes.EDITION_5TH_OR_LATER);

			// Adds 1000 more, so with a last sequence of 4000 the first new edition gets 6000.
			nextSeqNum += 1000; // becasue will use the constant codes for the bottom of the list

			// The key is the code from the import file; the value, when present, is the label of
			// the HomeBase item to map to.
			foreach (String codeToMap in editionMappings.Keys) {
                LookupListItem eqLLItem = null;
				String mapCode = editionMappings[codeToMap] as String;

                LookupListItem hbCodeForThisEd = null;
				bool foundInMasterEdListItems = false, isBELRAVELOwned = false;
                // Unlike locations there is no break, so the last label match wins; the five
                // edition checks do not depend on foundItem and repeat for every item.
                foreach (LookupListItem foundItem in HomeBaseApp.Model.Lists.EditionList.ListItems) {
					if (codeToMap.Equals(foundItem.Label)) {
						hbCodeForThisEd = foundItem;
						foundInMasterEdListItems = true;
						if (foundItem.IsBelravelOwned) {
							isBELRAVELOwned = true;
						}
					}

					// First to fifth are checked in order, so a string in two lists maps to the
					// earlier edition.
					if (matchesFirstEdition(codeToMap)) {
						eqLLItem = firstEdMapTarget;
					} else if (matchesSecondEdition(codeToMap)) {
							eqLLItem = secondEdMapTarget;
					} else if (matchesThirdEdition(codeToMap)) {
						eqLLItem = thirdEdMapTarget;
					} else if (matchesFourthEdition(codeToMap)) {
						eqLLItem = fourthEdMapTarget;
					} else if (matchesFifthEdition(codeToMap)) {
						eqLLItem = fifthEdMapTarget;
					}
                }
                if (!foundInMasterEdListItems) {
                    hbCodeForThisEd = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.EditionList);
                    hbCodeForThisEd.Parent = null;
					hbCodeForThisEd.UserSortSequence = nextSeqNum++;
                    HomeBaseApp.Model.Lists.EditionList.ListItems.Add(hbCodeForThisEd);
                }

				// don't mess with BELRAVEL owned ones
				if (hbCodeForThisEd != null && !isBELRAVELOwned) {
					// Without an explicit target, the edition constant recognised from the code
					// becomes the mapping, if any.
					if (mapCode == null) {
						hbCodeForThisEd.IsBelravelOwned = false;
						hbCodeForThisEd.Label = StringUtil.Trim(codeToMap, 200);
						if (eqLLItem != null) {
							hbCodeForThisEd.Mapping = eqLLItem;
						}
					} else {
						hbCodeForThisEd.IsBelravelOwned = false;
                        // find the BelravelOwned value for this
                        LookupListItem targetHBConditionItem = null;
                        foreach (LookupListItem foundItem in HomeBaseApp.Model.Lists.EditionList.ListItems)
                        {
							// No break here, so with duplicate labels the last one is used; with
							// no match, Mapping becomes null.
							if (mapCode.Equals(foundItem.Label)) {
                                targetHBConditionItem = foundItem;
							}
                        }
						hbCodeForThisEd.Mapping = targetHBConditionItem;
						hbCodeForThisEd.Label = StringUtil.Trim(codeToMap, 200);
					}
				}
                hbCodeForThisEd.Save();
            }
		}

		/// <summary>
		/// Maps all of the different values that we've received from the customer to something
		/// that matches the HomeBase List Types given.
		/// </summary>
        public static void MapLookupItemCodes(Hashtable mappings, LookupListType lookupListToMap, int nextSeqNum) {
            // The same pass as editions, but the implicit target is any BELRAVEL-owned item whose label
            // equals the code with spaces removed and case ignored.
            foreach (String codeToMap in mappings.Keys) {
                LookupListItem eqLLItem = null;
                String mapCode = mappings[codeToMap] as String;
                LookupListItem hbCodeForThisItem = null;
                bool foundInMasterProductList = false, isBELRAVELOwned = false;
                foreach (LookupListItem foundItem in lookupListToMap.ListItems) {
                    if (codeToMap.Equals(foundItem.Label)) {
                        hbCodeForThisItem = foundItem;
                        foundInMasterProductList = true;
                        if (foundItem.IsBelravelOwned) {
                            isBELRAVELOwned = true;
                        }
                    }
                    String codeToMapStr = codeToMap.Replace(" ", "");
                    String foundItemStr = foundItem.Label.Replace(" ", "");
                    // No break, so the last matching BELRAVEL-owned item becomes eqLLItem.
                    if (foundItem.IsBelravelOwned && 0 == String.Compare(codeToMapStr, foundItemStr, true)) {
                        eqLLItem = foundItem;
                    }
                }
                if (!foundInMasterProductList) {
                    hbCodeForThisItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(lookupListToMap);
                    hbCodeForThisItem.Parent = null;
					hbCodeForThisItem.UserSortSequence = nextSeqNum++;
                    lookupListToMap.ListItems.Add(hbCodeForThisItem);
                }

				// don't mess with BELRAVEL owned ones
				if (hbCodeForThisItem != null && !isBELRAVELOwned) {
					if (mapCode == null) {
						hbCodeForThisItem.IsBelravelOwned = false;
						hbCodeForThisItem.Label = StringUtil.Trim(codeToMap, 200);
						if (eqLLItem != null) {
							hbCodeForThisItem.Mapping = eqLLItem;
						}
					} else {
						hbCodeForThisItem.IsBelravelOwned = false;

						// find the BelravelOwned value for this
						LookupListItem targetHBConditionItem = null;
						foreach (LookupListItem foundItem in lookupListToMap.ListItems) {
							// This loop stops at the first label match, unlike the edition
							// version.
							if (mapCode.Equals(foundItem.Label)) {
								targetHBConditionItem = foundItem;
								break;
							}
						}

						// If mapCode matches no label, any previous Mapping is cleared to null.
						hbCodeForThisItem.Mapping = targetHBConditionItem;
						hbCodeForThisItem.Label = StringUtil.Trim(codeToMap, 200);
					}
				}
                hbCodeForThisItem.Save();
            }
        }

		/// <summary>
		/// Returns the next available user manageable sort sequence number for the given LookupListType
		/// </summary>
		public static int GetNextAvailableSeqNumberForListtype(LookupListType listType) {
			// only need to look at the last one since we're ensuring that they're sorted
			int lastSortSequence = 0;
			// Takes the SortSequence of the last enumerated item, relying on list order; an empty
			// list yields 1000, and 4000 yields 5000.
			foreach (LookupListItem item in listType.ListItems) {
				lastSortSequence = item.SortSequence;
			}
			lastSortSequence += 1000;
			return lastSortSequence;
		}
		#endregion

		#region Sizes
		public static LookupListItem GetSizeForListing(String sizeValue) {
			LookupListItem sizeItem = GetLookupListItemForValue(HomeBaseApp.Model.Lists.SizeList, sizeValue);
            // A blank size returns null and creates nothing; new size labels are cut to 50
            // characters.
            if (sizeItem == null && sizeValue.HasValue())
            {
                sizeItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.SizeList);
                sizeItem.Parent = null;
                sizeItem.UserSortSequence = GetNextAvailableSeqNumberForListtype(HomeBaseApp.Model.Lists.SizeList);
                HomeBaseApp.Model.Lists.SizeList.ListItems.Add(sizeItem);
                sizeItem.IsBelravelOwned = false;
                sizeItem.Label = StringUtil.Trim(sizeValue, 50);
                sizeItem.Save();
            }

			return sizeItem;
		}
		#endregion

		#region Catalogs
		/// <summary>
		/// Finds or creates LookupListItems for Catalog names and adds them to the
		/// Catalogs for the given Listing.
		/// </summary>
        public static void ProcessBookCatalogs(Listing newListing, List<string> catalogs) {
            // Counts only catalogs kept, not skipped tokens, so at most three catalogs are
            // attached and each extra one is logged.
            int i = 0;
			// for each value that we see in the master list, compare it to the incoming fileToken value
			foreach (String fileToken in catalogs) {
				bool foundInMasterCatalogList = false;
				//Don't do anything with the 'Sold' token from select
                if(!fileToken.Equals("Sold") && !fileToken.Equals("All"))
                {
                    if (i < 3)
                    {
                        foreach (LookupListItem listItem in HomeBaseApp.Model.Lists.CatalogList.ListItems)
                        {
                            // listItem is the value in the master list.  fileToken is the token we're seeing in this file.
                            // if we see a match we're good.
                            if (fileToken.Equals(listItem.Label))
                            {
                                foundInMasterCatalogList = true;
                                bool foundInExistingAssociations = false;
                                // Avoids adding the same catalog twice when a token repeats or the
                                // listing already holds it.
                                foreach (HashableXpoObjectWrapper<LookupListItem> expectedItem in newListing.Catalogs)
                                {
                                    if (expectedItem.Item.Oid == listItem.Oid)
                                    {
                                        foundInExistingAssociations = true;
                                        break;
                                    }
                                }
                                if (!foundInExistingAssociations)
                                {
                                    HomeBaseApp.Model.Listings.AddAssociationForListing(listItem, newListing);
                                }
                                break;
                            }
                        }
                        if (!foundInMasterCatalogList)
                        {
                            // in this case we've got a new item for the lookuplist so we should create it
                            // in the HomeBase database list
                            LookupListItem newLookupListItem = HomeBaseApp.Model.Lists.CreateCustomLookupListItem(HomeBaseApp.Model.Lists.CatalogList);
                            newLookupListItem.Label = HomeBase.Utilities.StringUtil.Trim(fileToken, 100);
                            newLookupListItem.Parent = null;
                            HomeBaseApp.Model.Lists.CatalogList.ListItems.Add(newLookupListItem);
                            newLookupListItem.Save();
                            HomeBaseApp.Model.Listings.AddAssociationForListing(newLookupListItem, newListing);
                        }
                        i++;
                    }
                    else
                    {
                        String tooManyCatalogs = String.Format(DisplayMessages.Import_ListingTooManyCatalogs, newListing.InventoryId, fileToken);
                        HomeBaseApp.Model.ImportStatistics.RegisterListingLogMessage(newListing.InventoryId, tooManyCatalogs);

                        log.Info(tooManyCatalogs);
                    }
                }
			}
		}
		#endregion
	}
}
