// Stand-in for DevExpress.XtraSpellChecker: holds the spell checker's settings and the shared dictionaries; it does not check words.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public abstract class SpellCheckerDictionaryBase
    {
        protected SpellCheckerDictionaryBase(string dictionaryPath, CultureInfo culture) { DictionaryPath = dictionaryPath; Culture = culture; }
        internal string DictionaryPath { get; }
        internal CultureInfo Culture { get; }
    }

    public class SpellCheckerISpellDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerISpellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, culture) { }
    }

    public class SpellCheckerOpenOfficeDictionary : SpellCheckerISpellDictionary
    {
        public SpellCheckerOpenOfficeDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, grammarPath, culture) { }
    }

    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        public SpellCheckerCustomDictionary(string dictionaryPath, CultureInfo culture) : base(dictionaryPath, culture) { }
    }

    public class DictionaryCollection
    {
        internal readonly List<SpellCheckerDictionaryBase> List = new List<SpellCheckerDictionaryBase>();
        public void Add(SpellCheckerDictionaryBase dictionary) => List.Add(dictionary);
        public void Clear() => List.Clear();
    }

    /// <summary>Dictionaries shared by every SpellChecker with UseSharedDictionaries.</summary>
    public class SharedDictionaryStorage : Component
    {
        static readonly DictionaryCollection shared = new DictionaryCollection();
        public SharedDictionaryStorage(IContainer container) { container?.Add(this); }
        public DictionaryCollection Dictionaries => shared;
    }

    public class CheckAsYouTypeOptions
    {
        public bool CheckControlsInParentContainer { get; set; }
    }

    public class SpellChecker : Component
    {
        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public CultureInfo Culture { get; set; }
        public Control ParentContainer { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public bool UseSharedDictionaries { get; set; }
    }
}
