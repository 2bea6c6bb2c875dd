using System;
using System.Xml.XPath;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// Custom cleaning rules for the CE.
	/// </summary>
	public class ParamExtractRule : CERule
	{
		private Boolean findFromStart;
		private int offset;
		private String offsetType;
		private String startDelimiter;
		private String endDelimiter;
		private Boolean includeDelims;
		private int parameterLength;
		private int parameterLengthType;

		public override Boolean apply(BookRecord record, BookRecord newRecord) {
			String sourceData = "";
			String newData = "";
			int iPos = 0;

			if (record != null) {
				// see if the element that we're interested in changing is present in the row, or if we've already been here.
				if (record.contains(source)) {
					// the element's in here - and it has a value - do the work now
					sourceData = record.getValue(source);

					// first find the start position
					if (findFromStart) {
						// if we have a start delimiter defined, we extract parameters FROM that 
						// point - if not, we use the offset defind in the rule to extract parms from
						if (!startDelimiter.Equals("")) {
							// With a start delimiter, the position is where it is found, with
							// offset still added below; without one, the offset becomes the start.
							iPos = sourceData.IndexOf(startDelimiter);
						} else {
							iPos = 0;
						}
						if (iPos != -1) {
							int iOffset = this.calculateOffset(offset, offsetType);
							// The offset is added to the position found above; calculateOffset's
							// result is not used.
							newData = findExtractedParameter(sourceData, (iPos + offset));
						}
					}
					newRecord.addKeyValue(destination, newData);
					
					return true;
				}
				return false;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Locates the desired parameter in the source data and returns it.
		/// </summary>
		private String findExtractedParameter(String source, int startIndex) {
			String newData = "";
			int iEndPos = 0;
			int iStartDelimOffset = 0;
			int iEndDelimOffset = 0;

			// if there's an end delimiter defined we ignore all the other properties
			if (!endDelimiter.Equals("")) {
				// The search starts at startIndex, if that lies within the source; a result of 0
				// counts as not found.
				iEndPos = startIndex <= source.Length ? source.IndexOf(endDelimiter, startIndex) : -1;
				if (iEndPos > 0) {
					if (!includeDelims) {
						iStartDelimOffset =  startDelimiter.Length;
						iEndDelimOffset = endDelimiter.Length;
					}
					// Keeps the whole end delimiter when included; e.g. "[abc]" with start 0, end found at
					// 4 and delimiters included gives length 5.
					newData = source.Substring(startIndex + iStartDelimOffset, iEndPos - iEndDelimOffset - startIndex - iStartDelimOffset + endDelimiter.Length);
				}
			} else {

				// an end delimiter isn't defined, so we determine the length of the parameter accordingly
				switch (parameterLengthType) {
					case ((int)ParameterExtractTypeEnum.Char) :
						iStartDelimOffset = 0;
						if (!includeDelims) {
							iStartDelimOffset = startDelimiter.Length;
							iEndDelimOffset = 1;
						}
						// grab to the end of the string if the length is set to -1
                        if ((startIndex + iStartDelimOffset + parameterLength) < source.Length) {
                            if (!(parameterLength == -1)) {
                                newData = source.Substring(startIndex + iStartDelimOffset, parameterLength);
                            } else {
                                newData = source.Substring(startIndex + iStartDelimOffset, source.Length - startIndex - iStartDelimOffset);
                            }
                        } else if (startIndex + iStartDelimOffset <= source.Length) {
                            newData = source.Substring(startIndex + iStartDelimOffset, source.Length - startIndex - iStartDelimOffset);
					    }
					break;	

					case ((int)ParameterExtractTypeEnum.Word) :
					break;
				}
			}

			return newData;
		}

		public void setStartPosition(String startPos) {
			if (startPos.Equals("[START]")) {
				findFromStart = true;
			} else {
				findFromStart = false;
			}
		}
		public void setOffset(String o) {
			if (o != null && !o.Equals("")) {
				// A non-numeric value throws FormatException; empty or null means 0.
				offset = int.Parse(o);
			} else {
				offset = 0;
			}
		}
		public void setOffsetType(String type) {
			offsetType = type;
		}

		/// <summary>
		/// Returns the offset in characters for the given offset type; currently always 0.
		/// </summary>
		private int calculateOffset(int offset, String offsetType) {
			int returnVal = 0;

			return returnVal;
		}
		public void setStartDelimiter(String delim) {
			startDelimiter = delim;
		}
		public void setEndDelimiter(String delim) {
			endDelimiter = delim;
		}
		public void setParamDelimInclusive(String i) {
			if (i.Equals("1")) {
				includeDelims = true;
			} else {
				includeDelims = false;
			}
		}
		public void setParameterLength(String length) {
			if (length != null && !length.Equals("")) {
				parameterLength = int.Parse(length);
			} else {
				// An empty length means -1, that is, take to the end of the string.
				parameterLength = -1;
			}
		}
		public void setParameterLengthType(String type) {
			// An unrecognised type leaves parameterLengthType unchanged.
			if (type.Equals("[CHAR]")) {
				parameterLengthType = ((int)ParameterExtractTypeEnum.Char);
			} else if (type.Equals("[WORD]")) {
				parameterLengthType = ((int)ParameterExtractTypeEnum.Word);
			} else if (type.Equals("[DELIMITER]")) {
				parameterLengthType = ((int)ParameterExtractTypeEnum.Delimiter);
			}
		}
	}
}
