/*
 * Scans import records and collects the distinct, non-blank values found for binding, book
 * condition, jacket condition, edition, signature, printing and location, exposing each set as a
 * list. setFormat picks an XML format definition and loads its rules into the inherited settings
 * object. checkRecords then reads a delimited source file line by line through the inherited
 * record reader and applies those rules to each record. checkXMLRecords and AddBSAValues take
 * already-structured inventories instead. All scanning paths share the progress counters and raise
 * percentage events as records are processed.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using HomeBase.ConversionEngine;
using HomeBase.Utilities;

namespace HomeBase.ImportWizard
{
	public class RecordsValidation : Engine
	{
		bool recordsValid;
		string fileFormat;
		int numChecked;
		int totalRecords;
		string formatFile;
		/// <summary>
		/// Last percentage reported through an event; used to suppress repeat reports of the same
		/// whole percent.
		/// </summary>
		double lastStatusUsed;
		/// <summary>
		/// Each list holds distinct raw strings in first-seen order, filled only through
		/// addBSAValue; the properties below return the live lists, not copies.
		/// </summary>
		ArrayList bindings;
		ArrayList bookConditions;
		ArrayList jacketConditions;
		ArrayList editions;
		ArrayList signedList;
		ArrayList printingList;
		ArrayList locationList;

		/// <summary>
		/// HBReadStatusChanged reports progress when fileFormat contains "hbdata";
		/// ReadStatusChanged reports it otherwise and for XML scans. Values are whole percentages
		/// capped at 100.
		/// </summary>
		public event StatusHandler HBReadStatusChanged;
		public event StatusHandler ReadStatusChanged;

		public bool RecordsValid
		{
			get { return recordsValid; }
		}

		public ArrayList Bindings
		{
			get{ return bindings; }
		}
		public ArrayList BookConditions
		{
			get{ return bookConditions; }
		}
		public ArrayList JacketConditions
		{
			get{ return jacketConditions; }
		}
		public ArrayList Editions
		{
			get{ return editions; }
		}
		public ArrayList SignedList
		{
			get{ return signedList; }
		}
		public ArrayList PrintingList
		{
			get{ return printingList; }
		}
		public ArrayList LocationList
		{
			get{ return locationList; }
		}

		public RecordsValidation()
		{
			fileFormat = "";
			numChecked = 0;
			totalRecords = 0;
			lastStatusUsed = 0;
			bindings = new ArrayList();
			bookConditions = new ArrayList();
			jacketConditions = new ArrayList();
			editions = new ArrayList();
			signedList = new ArrayList();
			printingList = new ArrayList();
			locationList = new ArrayList();
		}

		/// <summary>
		/// The four built-in names select a fixed template file in the HB data template folder,
		/// matched without regard to case. Any other name is looked up as "&lt;format&gt;.xml" in
		/// the import template folder. The settings object is recreated on every call, and rules
		/// are loaded only when a matching file path is set.
		/// </summary>
		public void setFormat(string format)
		{
			fileFormat = format;
			string[] formatFiles;

			if (StringEval.IsEqualNoCase(format, "hbBooksFormat"))
			{
				formatFiles = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "booksFormat.xml");
				if (formatFiles.Length > 0)
				{
					this.formatFile = formatFiles[0];
				}
			}
			if (StringEval.IsEqualNoCase(format, "hbWantsFormat"))
			{
				formatFiles = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "wantsFormat.xml");
				if (formatFiles.Length > 0)
				{
					this.formatFile = formatFiles[0];
				}
			}
			else if (StringEval.IsEqualNoCase(format, "hbClientsFormat"))
			{
				formatFiles = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "clientsFormat.xml");
				if (formatFiles.Length > 0)
				{
					this.formatFile = formatFiles[0];
				}
			}
			else if (StringEval.IsEqualNoCase(format, "hbInvoicesFormat"))
			{
				formatFiles = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "invoicesFormat.xml");
				if (formatFiles.Length > 0)
				{
					this.formatFile = formatFiles[0];
				}
			}
			else
			{
				formatFiles = Directory.GetFiles(Constants.DIR_TEMPLATES_IMPORT, fileFormat + ".xml");
				if (formatFiles.Length > 0)
				{
					this.formatFile = formatFiles[0];
				}
			}
			_fSettings = new SourceFormatSettings();
			if (this.formatFile != null)
			{
				FileStream fs = new FileStream(this.formatFile, FileMode.Open, FileAccess.Read);
				_fSettings.loadFormatandRules(fs);
				fs.Close();
			}
		}

		/// <summary>
		/// Returns false without reading when the file does not exist. Otherwise it returns the
		/// result of the record scan. numRecords is only the denominator for progress percentages,
		/// so passing 0 disables progress events.
		/// </summary>
		public bool checkRecords( string sourceFile, int numRecords )
		{
			totalRecords = numRecords;
			// fileFormat now holds the source path, so whether the path contains "hbdata" decides
			// which progress event the scan raises.
			this.fileFormat = sourceFile;
			if (File.Exists(sourceFile))
			{
				using (StreamReader reader = new StreamReader(sourceFile))
				{
					// For horizontal records with a header row, the first line is consumed here so
					// that column positions are mapped before any data line is read.
					if (_fSettings.RecordOrientation.Equals("H") && _fSettings.hasHeaderRow())
					{
						this.headerRow = reader.ReadLine();
						if(headerRow != null)
						{
							this.assignHeaderPositions(headerRow);
						}
					}

					recordsValid = checkRecordsandGetBSAValues(reader);
					reader.Close();
				}
				return recordsValid;
			}
			else
				return false;
		}

		/// <summary>
		/// Deserializes the whole file as a book listing inventory and gathers condition, jacket,
		/// edition, inscription and printing values; binding and location are not collected here.
		/// Any exception during reading or scanning makes the method return false.
		/// </summary>
		public bool checkXMLRecords( string sourceFile )
		{
			if (File.Exists(sourceFile))
			{
				try
				{
					XmlSerializer deserializer = new XmlSerializer( typeof(HomeBase.ConversionEngine.BookInventoryFormat.BookListingInventory) );
					TextReader reader = new StreamReader(sourceFile);
					HomeBase.ConversionEngine.BookInventoryFormat.BookListingInventory bookRecords = (HomeBase.ConversionEngine.BookInventoryFormat.BookListingInventory)deserializer.Deserialize(reader);
                    reader.Close();

					// numChecked is not reset here, so it keeps counting from any earlier scan on
					// the same instance.
					totalRecords = bookRecords.BookListing.Length;
					double percentage = 0;
                    
					foreach (HomeBase.ConversionEngine.BookInventoryFormat.BookListing normalRecord in bookRecords.BookListing)
					{
						if (StringEval.HasValue(normalRecord.bookCondition))
							addBSAValue(bookConditions, normalRecord.bookCondition );
						if (StringEval.HasValue(normalRecord.jacketCondition))
							addBSAValue(jacketConditions, normalRecord.jacketCondition);
						if (normalRecord.edition != null && StringEval.HasValue(normalRecord.edition.editionText))
							addBSAValue(editions, normalRecord.edition.editionText );
						if (StringEval.HasValue(normalRecord.inscriptionType))
							addBSAValue(signedList, normalRecord.inscriptionType );
						if (StringEval.HasValue(normalRecord.printingText))
							addBSAValue(printingList, normalRecord.printingText );

						numChecked++;
						if (totalRecords != 0)
						{
							double div = (double)numChecked;
							double div2 = (double) totalRecords;
							double result = (double) numChecked / (double) totalRecords;
							percentage = (int)(result * 100);
							// Example: with lastStatusUsed 40 and percentage 41, diff is about
							// 0.098, and 41 > 40.098 fires an event. A repeat 40 gives 40 > 40.1,
							// which does not fire. The net effect is one event per whole-percent
							// increase.
							double diff = (lastStatusUsed / percentage) * .10;
							if (percentage > lastStatusUsed + diff)
							{
								this.lastStatusUsed = percentage;
								if( ReadStatusChanged != null )
								{
									if (percentage > 100)
										ReadStatusChanged(this, 100);
									else
										ReadStatusChanged(this, (int)percentage);
								}
							}
						}
					}
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Collects binding, condition, jacket, edition and location values, trimmed, from a
		/// listings inventory. Progress is reported only through HBReadStatusChanged, and only when
		/// fileFormat contains "hbdata".
		/// </summary>
		public void AddBSAValues( HomeBase.ConversionEngine.HomeBase2Format.ListingsInventory bookRecords )
		{
			totalRecords = bookRecords.AllListings.Length;
			foreach (HomeBase.ConversionEngine.HomeBase2Format.ListingRecord normalRecord in bookRecords.AllListings)
			{
				if (normalRecord.Binding != null && StringEval.HasValue(normalRecord.Binding.Trim()))
					addBSAValue(bindings, normalRecord.Binding.Trim());
				if (normalRecord.BookCondition != null && StringEval.HasValue(normalRecord.BookCondition.Trim()))
					addBSAValue(bookConditions, normalRecord.BookCondition.Trim());
				if (normalRecord.JacketCondition != null && StringEval.HasValue(normalRecord.JacketCondition.Trim()))
					addBSAValue(jacketConditions, normalRecord.JacketCondition.Trim() );
				if (normalRecord.Edition != null && StringEval.HasValue(normalRecord.Edition.Trim()))
					addBSAValue(editions, normalRecord.Edition.Trim() );
				if (normalRecord.PhysicalLocation != null && StringEval.HasValue(normalRecord.PhysicalLocation.Trim()))
					addBSAValue(locationList, normalRecord.PhysicalLocation.Trim());

				numChecked++;
				if (totalRecords != 0)
				{
					double div = (double)numChecked;
					double div2 = (double) totalRecords;
					double result = (double) numChecked / (double) totalRecords;
					double percentage = (int)(result * 100);
					double diff = (lastStatusUsed / percentage) * .10;
					if (percentage > lastStatusUsed + diff)
					{
						this.lastStatusUsed = percentage;
						if (fileFormat.IndexOf("hbdata")  >= 0)
						{
							if( HBReadStatusChanged != null )
							{
								if (percentage > 100)
									HBReadStatusChanged(this, 100);
								else
									HBReadStatusChanged(this, (int)percentage);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads records until getRecord returns null and runs each through the loaded rules before
		/// reading its fields. Each field is trimmed, and empty results are skipped. The method
		/// returns true whenever it finishes.
		/// </summary>
		private bool checkRecordsandGetBSAValues(StreamReader reader)
		{
			bool returnValue = true;
			BookRecord recordFromFile = new BookRecord();
			double percentage = 0;
			while( (recordFromFile = getRecord( reader )) != null)
			{
				BookRecord record = new BookRecord();
				// Values are taken from the rule-processed record, so mappings defined in the
				// format file are applied before collection.
				record = _fSettings.applyRulesToRecord( recordFromFile );

				string strFromFile = record.getValue(BookFields.Binding.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( bindings, strFromFile );
				}
				strFromFile = record.getValue(BookFields.BookCondition.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( bookConditions, strFromFile );
				}
				strFromFile = record.getValue(BookFields.JacketCondition.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( jacketConditions, strFromFile );
				}
				strFromFile = record.getValue(BookFields.Edition.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( editions, strFromFile );
				}
				strFromFile = record.getValue(BookFields.SignatureType.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( signedList, strFromFile );
				}
				strFromFile = record.getValue(BookFields.Printing.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( printingList, strFromFile );
				}
				strFromFile = record.getValue(BookFields.PhysicalLocation.ToString());
				if(strFromFile != null)
				{
					strFromFile = strFromFile.Trim();
					if( !strFromFile.Equals("") )
						addBSAValue( locationList, strFromFile );
				}

				numChecked++;
				if (totalRecords != 0)
				{
					double div = (double)numChecked;
					double div2 = (double) totalRecords;
					double result = (double) numChecked / (double) totalRecords;
					percentage = (int)(result * 100);
					double diff = (lastStatusUsed / percentage) * .10;
					if (percentage > lastStatusUsed + diff)
					{
						this.lastStatusUsed = percentage;
						// Chooses the event by the source path set in checkRecords; only one of
						// the two events is raised per step.
						if (fileFormat.IndexOf("hbdata")  >= 0)
						{
							if( HBReadStatusChanged != null )
							{
								if (percentage > 100)
									HBReadStatusChanged(this, 100);
								else
									HBReadStatusChanged(this, (int)percentage);
							}
						}
						else
						{
							if( ReadStatusChanged != null )
							{
								if (percentage > 100)
									ReadStatusChanged(this, 100);
								else
									ReadStatusChanged(this, (int)percentage);
							}
						}
					}
				}
			}
			return returnValue;
		}
		/// <summary>
		/// Adds the string only if the list exists, the value is not null and an equal string is
		/// not already present. The comparison is case-sensitive, so "Fine" and "fine" are both
		/// kept.
		/// </summary>
		private void addBSAValue(ArrayList bsaList, string strFromFile)
		{
			if ( bsaList != null )
			{
				if (!bsaList.Contains(strFromFile))
				{
					if (strFromFile != null)
					{
						bsaList.Add(strFromFile);
					}
				}
			}

		}

	}
}
