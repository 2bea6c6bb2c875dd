/*
 * Checks that a source file matches a chosen import format and counts its records, using the
 * record parsing of the Engine base class. setFormat must run first: it resolves the format name
 * to a template XML file and loads that file into _fSettings. readSourceFile then scans the first
 * lines for format markers, checks the delimiter for "H" orientation formats, and, if the file is
 * still valid, reads every record to count it. Results are exposed through FileValid, RecordCount
 * and HBFilesEmpty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HomeBase.ConversionEngine;
using HomeBase.Utilities;

namespace HomeBase.ImportWizard
{
	public class FileValidation : Engine
	{
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(FileValidation));

		private string fileFormat;

		private string formatFile;

		private string filename;

		private bool validDelimiter;

		private bool hbFilesEmpty;
		
		/// <summary>
		/// Starts at zero in the constructor and is only increased, by checkRecords.
		/// </summary>
		private int totalRecords;

		private bool fileValid;

		public bool HBFilesEmpty
		{
			get
			{
				return hbFilesEmpty;
			}
		}

		public int RecordCount
		{
			get
			{
				return totalRecords;
			}
		}

		public bool FileValid
		{
			get
			{
				return fileValid;
			}
			set
			{
				fileValid = value;
			}
		}

		public FileValidation()
		{
			fileFormat = "";
			filename = "";
			totalRecords = 0;
			hbFilesEmpty = true;
			validDelimiter = true;
		}

		public void setFormat(string format)
		{
			fileFormat = format;
			fileValid = false;
			// The four hb names, matched ignoring case, use fixed templates from
			// DIR_TEMPLATES_HBDATA; any other name is looked up as the name plus .xml in
			// DIR_TEMPLATES_IMPORT.
			if (StringEval.IsEqualNoCase(format, "hbBooksFormat"))
			{
				string[] files = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "booksFormat.xml");
				// When no template is found, formatFile keeps its previous value, which is null
				// before any match.
				if (files.Length > 0)
				{
					formatFile = files[0];
				}
			}
			else if (StringEval.IsEqualNoCase(format, "hbWantsFormat"))
			{
				string[] files2 = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "wantsFormat.xml");
				if (files2.Length > 0)
				{
					formatFile = files2[0];
				}
			}
			else if (StringEval.IsEqualNoCase(format, "hbClientsFormat"))
			{
				string[] files3 = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "clientsFormat.xml");
				if (files3.Length > 0)
				{
					formatFile = files3[0];
				}
			}
			else if (StringEval.IsEqualNoCase(format, "hbInvoicesFormat"))
			{
				string[] files4 = Directory.GetFiles(Constants.DIR_TEMPLATES_HBDATA, "invoicesFormat.xml");
				if (files4.Length > 0)
				{
					formatFile = files4[0];
				}
			}
			else
			{
				string[] files5 = Directory.GetFiles(Constants.DIR_TEMPLATES_IMPORT, fileFormat + ".xml");
				if (files5.Length > 0)
				{
					formatFile = files5[0];
				}
			}
			// The settings are always replaced, but they are only filled from a template when one
			// has been resolved.
			_fSettings = new SourceFormatSettings();
			log.DebugFormat("Loading formatfile: {0}", formatFile);
			if (formatFile != null)
			{
				FileStream finfo = new FileStream(formatFile, FileMode.Open, FileAccess.Read);
				_fSettings.loadFormatandRules(finfo);
				finfo.Close();
			}
		}

		public void readSourceFile(string sourceFile)
		{
			filename = sourceFile;
			if (File.Exists(sourceFile))
			{
				hbFilesEmpty = false;
				validateSourceFile(sourceFile, fileFormat);
				if (fileValid)
				{
					checkRecords();
				}
			}
			else
			{
				// A missing file leaves fileValid unchanged.
				hbFilesEmpty = true;
			}
		}

		private void validateSourceFile(string sourceFile, string formatstring)
		{
			string linesfromfile = "";
			int linesRead = 0;
			int maxLinesRead = 0;
			string line = "";
			if (_fSettings == null)
			{
				fileValid = false;
				return;
			}
			// Five lines are sampled for "H" orientation and twenty otherwise.
			if (_fSettings.RecordOrientation.Equals("H"))
			{
				maxLinesRead = 5;
			}
			else
			{
				maxLinesRead = 20;
			}
			if (File.Exists(sourceFile))
			{
				FileStream filestr = new FileStream(sourceFile, FileMode.Open, FileAccess.Read);
				using (StreamReader srFile = new StreamReader(filestr))
				{
					while (linesRead < maxLinesRead)
					{
						// Past the end of the file ReadLine returns null, which adds nothing when
						// concatenated, so a three-line file read with a limit of five yields just
						// its three lines joined without separators.
						line = srFile.ReadLine();
						linesfromfile += line;
						linesRead++;
					}
					srFile.Close();
				}
				filestr.Close();
				fileValid = validateFormat(linesfromfile);
			}
			// The delimiter check runs whether or not the marker check passed, and it can only
			// turn the result to false.
			if (_fSettings.RecordOrientation.Equals("H"))
			{
				validDelimiter = checkDelimiter(_fSettings.Delimiter);
				if (!validDelimiter)
				{
					fileValid = false;
				}
			}
		}

		private bool validateFormat(string linesfromfile)
		{
			bool formatValid = false;
			string formatFound = "";
			// Markers in the sampled text take priority over the chosen format: a "Custom" file
			// whose text contains "BOOS|" is detected as Homebase_Listings and fails.
			if (linesfromfile.IndexOf("BOOS|") != -1)
			{
				formatFound = "Homebase_Listings";
			}
			else if (linesfromfile.IndexOf("WANS|") != -1)
			{
				formatFound = "Homebase_Wants";
			}
			else if (linesfromfile.IndexOf("UR|") != -1)
			{
				// The shared "UR|" marker is resolved by the chosen format name, falling back to
				// UIEE.
				if (fileFormat.IndexOf("BookTrakker") != -1)
				{
					formatFound = "BookTrakker";
				}
				else if (fileFormat.IndexOf("BookRouter") != -1)
				{
					formatFound = "BookRouter";
				}
				else
				{
					formatFound = "UIEE";
				}
			}
			else if (linesfromfile.IndexOf("RECORD:") != -1)
			{
				formatFound = "RecordManager";
			}
			else if (linesfromfile.IndexOf("BookNumber\tAuthor") != -1)
			{
				formatFound = "hbBooksFormat";
			}
			else
			{
				// When no marker is present, these listed names are taken as detected from the
				// chosen format name alone.
				if (StringEval.IsEqual(fileFormat, "Custom"))
				{
					formatFound = "Custom";
				}
				else if (StringEval.IsEqual(fileFormat, "ZVAB"))
				{
					formatFound = "ZVAB";
				}
				else if (StringEval.IsEqual(fileFormat, "Alibris"))
				{
					formatFound = "Alibris";
				}
				else if (StringEval.IsEqual(fileFormat, "Amazon_StandardBookLoader"))
				{
					formatFound = "Amazon_StandardBookLoader";
				}
				else if (StringEval.IsEqual(fileFormat, "SellerEngine"))
				{
					formatFound = "SellerEngine";
				}
				else if (StringEval.IsEqual(fileFormat, "Amazon_BookLoader"))
				{
					formatFound = "Amazon_BookLoader";
				}
			}
			// The match is exact and case-sensitive.
			if (fileFormat.Equals(formatFound))
			{
				formatValid = true;
			}
			return formatValid;
		}

		private void checkRecords()
		{
			bool validFile = true;
			using (StreamReader rRecordFile = new StreamReader(filename))
			{
				// The header row is consumed and mapped to positions only for "H" formats that
				// declare one, so getRecord starts at the first data row.
				if (_fSettings.RecordOrientation.Equals("H") && _fSettings.hasHeaderRow())
				{
					headerRow = rRecordFile.ReadLine();
					if (headerRow != null)
					{
						assignHeaderPositions(headerRow);
					}
				}
				while (true)
				{
					BookRecord currentRecord;
					if ((currentRecord = getRecord(rRecordFile)) == null)
					{
						break;
					}
					BookRecord records = new BookRecord();
					records = _fSettings.applyRulesToRecord(currentRecord);
					// Each record is passed through the format rules before it is counted.
					totalRecords++;
				}
				if (totalRecords == 0)
				{
					// A file that yields no records is invalid.
					validFile = false;
				}
			}
			fileValid = validFile;
		}

		public bool checkDelimiter(string delimiter)
		{
			bool validDelimiter = false;
			string line;
			using (StreamReader rRecordFile = new StreamReader(filename))
			{
				if (_fSettings.RecordOrientation.Equals("H") && _fSettings.hasHeaderRow())
				{
					// The header line is skipped so that the sample is the first data line.
					headerRow = rRecordFile.ReadLine();
				}
				line = rRecordFile.ReadLine();
				rRecordFile.Close();
			}
			string tdelim = _fSettings.Delimiter;
			if (_fSettings.RecordOrientation.Equals("V"))
			{
				// For "V" orientation the passed delimiter replaces the one from the settings.
				tdelim = delimiter;
			}
			if (StringEval.IsEmpty(line))
			{
				validDelimiter = true;
			}
			else
			{
				List<string> values = StringUtil.SplitString(line, tdelim);
				int valueCount = 0;
				if (values != null)
				{
					foreach (string value in values)
					{
						// Only values longer than one character are counted.
						if (value.Length > 1)
						{
							valueCount++;
						}
					}
				}
				// For example, the line "Smith,Title,X" with "," splits into three values, two of
				// them longer than one character, so the delimiter is valid.
				if (line.IndexOf(delimiter) > -1 && valueCount > 1)
				{
					validDelimiter = true;
				}
			}
			return validDelimiter;
		}
	}
}
