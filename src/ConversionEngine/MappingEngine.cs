using System;
using System.Collections;
using System.IO;

using log4net;

namespace HomeBase.ConversionEngine
{
	/// <summary>
	/// An engine for applying mapping elements to any book record that is recieved as output
	/// by a source module (such as an incoming customer's file).
	/// </summary>
	public class MappingEngine
	{
		private FileStream mappingsFile;
		private readonly ArrayList mappings;

		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MappingEngine));

		public MappingEngine()
		{
			mappings = new ArrayList();
		}

		public void loadMappingsFile(FileStream file)
		{
			try 
			{
				mappingsFile = file;			
				System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
				xDoc.XmlResolver = null;
				// Loads by file name, not through the stream; the stream is kept but not read. Any
				// failure is logged and swallowed, so mappings stay partly loaded or empty.
				xDoc.Load(mappingsFile.Name);

				System.Xml.XmlNodeList nodes = xDoc.SelectNodes("/Mappings/Mapping");
				foreach (System.Xml.XmlNode node in nodes) 
				{
					Mapping m = new Mapping();
					// A Mapping element without Field, SourceText or ReplaceText throws here and
					// stops loading the rest.
					m.Field = node.SelectSingleNode("Field").InnerText;
					m.SourceText = node.SelectSingleNode("SourceText").InnerText;
					m.ReplaceText = node.SelectSingleNode("ReplaceText").InnerText;
					mappings.Add(m);
				}
			}
			catch(Exception e) 
			{
				log.Error("Exception occured while loading the Mappings File", e);
			}
		}

		/// <summary>
		/// Applies all loaded mapping rules to the given source record.
		/// </summary>
		/// <param name="b">The record to apply mappings to.</param>
		/// <returns>The BookRecord with all mappings applied to it.</returns>
		public BookRecord applyMappings(BookRecord b)
		{		
			// newBook is the same object as b, so each mapping sees the changes made by the ones
			// before it.
			BookRecord newBook = b;

			// now go through and apply all the mappings to this book
			foreach (Mapping m in mappings)
			{
				m.apply(b, newBook);
			}
			return newBook;
		}

		/// <summary>
		/// Returns true if there are mappings loaded for this MappingEngine.
		/// </summary>
		public Boolean containsMappings()
		{
			return (mappings.Count > 0);
		}
	}
}
