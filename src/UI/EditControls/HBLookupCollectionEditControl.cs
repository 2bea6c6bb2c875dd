using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;

namespace HomeBase.UI.EditControls
{
    /// <summary>
    /// Labelled multi-item picker (catalogs, categories) wrapping LookupListItemCollectionEditor; its value is a ListItemSet.
    /// </summary>
    public class HBLookupCollectionEditControl : HBEditControl
    {
        private readonly LookupListItemCollectionEditor collectionEditor;

        public HBLookupCollectionEditControl()
        {
            collectionEditor = new LookupListItemCollectionEditor();
            collectionEditor.Name = "collectionEditor";
            collectionEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            CurrentWarningPanelControl = collectionEditor;
        }

        public override void InitializeControlProperties(MetaField field, bool mostLikelyMultiEdit)
        {
            base.InitializeControlProperties(field, mostLikelyMultiEdit);
            // Which items are offered depends on the list type found from the field's lookup code.
            collectionEditor.ListType = HomeBaseApp.Model.Lists.getListTypeByBelravelCode(field.LookupTypeBelravelCode);
            collectionEditor.Enabled = !field.ReadOnlyInUI;
        }

        public override object EditValue
        {
            get { return collectionEditor.SelectedItems; }
            // Null, or a value that is not a ListItemSet, becomes an empty set, so the editor is
            // never handed null.
            set { collectionEditor.SelectedItems = value as ListItemSet ?? new ListItemSet(); }
        }

        public override void SetEditable(bool editable)
        {
            collectionEditor.Enabled = editable;
        }
    }
}
