// Stand-in for DevExpress.XtraSpellChecker: the spell checker and the shared dictionaries. As you type it checks the text fields in its
// ParentContainer through WeCantSpell.Hunspell, underlines unknown words and offers their suggestions and "Add to dictionary" in the field's menu.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WeCantSpell.Hunspell;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public abstract class SpellCheckerDictionaryBase
    {
        protected SpellCheckerDictionaryBase(string dictionaryPath, CultureInfo culture) { DictionaryPath = dictionaryPath; Culture = culture; }
        internal string DictionaryPath { get; }
        internal CultureInfo Culture { get; }
        internal abstract bool Check(string word);
    }

    /// <summary>A Hunspell dictionary (.dic) with its affix file (grammarPath), read on first use.</summary>
    public class SpellCheckerISpellDictionary : SpellCheckerDictionaryBase
    {
        readonly string grammarPath;
        WordList words;
        public SpellCheckerISpellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, culture) { this.grammarPath = grammarPath; }
        internal WordList Words => words ?? (words = WordList.CreateFromFiles(DictionaryPath, grammarPath));
        internal override bool Check(string word) => Words.Check(word);
    }

    public class SpellCheckerOpenOfficeDictionary : SpellCheckerISpellDictionary
    {
        public SpellCheckerOpenOfficeDictionary(string dictionaryPath, string grammarPath, CultureInfo culture) : base(dictionaryPath, grammarPath, culture) { }
    }

    public class SpellCheckerCustomDictionary : SpellCheckerDictionaryBase
    {
        WordList words;
        public SpellCheckerCustomDictionary(string dictionaryPath, CultureInfo culture) : base(dictionaryPath, culture) { }
        WordList Words => words ?? (words = WordList.CreateFromWords(File.ReadAllLines(DictionaryPath)));
        internal override bool Check(string word) => Words.Check(word);

        /// <summary>Appends the word to the file, one word a line.</summary>
        internal void Add(string word)
        {
            File.AppendAllLines(DictionaryPath, new[] { word });
            words = null;
        }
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
        internal static readonly DictionaryCollection shared = new DictionaryCollection();
        public SharedDictionaryStorage(IContainer container) { container?.Add(this); }
        public DictionaryCollection Dictionaries => shared;
    }

    public class CheckAsYouTypeOptions
    {
        public bool CheckControlsInParentContainer { get; set; }
    }

    /// <summary>Checks against the shared dictionaries.</summary>
    public class SpellChecker : Component
    {
        static readonly Regex Word = new Regex(@"\b\p{L}[\p{L}']*\b");
        Control parentContainer;

        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; } = new CheckAsYouTypeOptions();
        public CultureInfo Culture { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public bool UseSharedDictionaries { get; set; }

        /// <summary>In AsYouType mode its text fields (TextEdit, MemoEdit, ComboBoxEdit, MRUEdit) are checked whenever their text changes.</summary>
        public Control ParentContainer
        {
            get => parentContainer;
            set
            {
                parentContainer = value;
                if (value == null || SpellCheckMode != SpellCheckMode.AsYouType) return;
                foreach (TextEdit edit in Edits(value))
                {
                    edit.box.TextChanged += (s, e) => Mark(edit);
                    // A right-click puts the caret on the clicked word, whose suggestions the menu then offers.
                    edit.box.MouseDown += (s, e) => { if (e.Button == MouseButtons.Right) edit.box.Select(edit.box.GetCharIndexFromPosition(e.Location), 0); };
                    var menu = new ContextMenu();
                    menu.Popup += (s, e) => FillMenu(edit, menu);
                    edit.box.ContextMenu = menu;
                    Mark(edit);
                }
            }
        }

        static IEnumerable<TextEdit> Edits(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => c is TextEdit edit && (!(c is ButtonEdit) || c is ComboBoxEdit) ? new[] { edit } : Edits(c));

        static List<SpellCheckerDictionaryBase> Dictionaries => SharedDictionaryStorage.shared.List;

        static IEnumerable<Match> Unknown(string text) => Word.Matches(text).Cast<Match>().Where(m => !Dictionaries.Any(d => d.Check(m.Value)));

        /// <summary>Underlines each unknown word with a red line (a child of the text box, with the word as its Text).</summary>
        void Mark(TextEdit edit)
        {
            TextBox box = edit.box;
            foreach (Control old in box.Controls.Cast<Control>().Where(c => c.Tag == this).ToList()) old.Dispose();
            foreach (Match m in Unknown(edit.Text))
            {
                Point at = box.GetPositionFromCharIndex(m.Index);
                int width = TextRenderer.MeasureText(m.Value, box.Font, Size.Empty, TextFormatFlags.NoPadding).Width;
                box.Controls.Add(new Control { Tag = this, TabStop = false, Text = m.Value, BackColor = Color.Red, Bounds = new Rectangle(at.X, at.Y + box.Font.Height, width, 2) });
            }
        }

        /// <summary>The field's menu: the suggestions for the unknown word at the caret and "Add to dictionary", then the edit commands.</summary>
        void FillMenu(TextEdit edit, ContextMenu menu)
        {
            TextBox box = edit.box;
            menu.MenuItems.Clear();
            Match word = Unknown(edit.Text).FirstOrDefault(m => m.Index <= box.SelectionStart && box.SelectionStart <= m.Index + m.Length);
            if (word != null)
            {
                foreach (string s in Dictionaries.OfType<SpellCheckerISpellDictionary>().SelectMany(d => d.Words.Suggest(word.Value)).Distinct())
                    menu.MenuItems.Add(s, (o, e) => { box.Select(word.Index, word.Length); box.SelectedText = s; });
                SpellCheckerCustomDictionary custom = Dictionaries.OfType<SpellCheckerCustomDictionary>().FirstOrDefault();
                if (custom != null) menu.MenuItems.Add("Add to dictionary", (o, e) => { custom.Add(word.Value); foreach (TextEdit other in Edits(parentContainer)) Mark(other); });
                menu.MenuItems.Add("-");
            }
            menu.MenuItems.Add("Cut", (o, e) => box.Cut());
            menu.MenuItems.Add("Copy", (o, e) => box.Copy());
            menu.MenuItems.Add("Paste", (o, e) => box.Paste());
        }
    }
}
