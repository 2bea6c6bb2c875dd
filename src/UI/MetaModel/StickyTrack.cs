using HomeBase.DataModel.MetaData;
using HomeBase.UI.EditControls;

namespace HomeBase.UI.MetaModel
{
    /// <summary>
    /// Remembers, for one field of an edit form, its adapter, its edit control and whether the
    /// field is sticky (its value carries over to the next new item).
    /// </summary>
    public class StickyTrack
    {
        private readonly FieldEditorAdapter _adapter;
        private readonly HBEditControl _editControl;

        public StickyTrack(FieldEditorAdapter adapter, HBEditControl editControl, bool isSticky)
        {
            _adapter = adapter;
            _editControl = editControl;
            IsSticky = isSticky;
        }

        public FieldEditorAdapter Adapter { get { return _adapter; } }

        public HBEditControl EditControl { get { return _editControl; } }

        public bool IsSticky { get; set; }
    }
}
