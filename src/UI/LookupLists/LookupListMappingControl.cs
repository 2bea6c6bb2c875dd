/*
 * A grid control that lists custom book attributes, each beside a drop-down for choosing a
 * SolteBex search attribute. InitializeForListType must run before the grid is used. It stores the
 * list type and the mapping list, fills the drop-down and binds the grid, and the row filter and
 * AreAllListItemsMapped both read these stored fields. Rows that are existing items or confirmed
 * maps are hidden from the grid.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;

namespace HomeBase.UI.LookupLists {
    public partial class LookupListMappingControl : XtraUserControl {
        public LookupListMappingControl() {
            InitializeComponent();
            InitializeLocalizedText();
        }

        public string GroupText {
            get { return groupControl1.Text; }
            set { groupControl1.Text = value; }
        }
        
        /// <summary>
        /// Runs after InitializeComponent so the localized resource text replaces the literal
        /// captions set by the designer.
        /// </summary>
        private void InitializeLocalizedText()
        {
            customBookAttributes.Caption = UserInterface.ListItemMapping_Attributes_Custom;
            soltebexSearchAttribute.Caption = UserInterface.ListItemMapping_Attributes_Soltebex;
            belravelMappedAttributeDropDown.NullText = UserInterface.ListItemMapping_SelectMapping;
        }

        public void InitializeForListType(LookupListType listType, List<LookupListItemMapping> customBookAttributeList)
        {
            _listType = listType;
            _customBookAttributeList = customBookAttributeList;
            List<LookupListItem> dropDownList = getListItemsForDropDown();
            belravelMappedAttributeDropDown.DataSource = dropDownList;
            mapAttributesGridControl.DataSource = _customBookAttributeList;
        }

        private List<LookupListItem> getListItemsForDropDown()
        {
            List<LookupListItem> dropDownList = new List<LookupListItem>();
            
            // Every list type except the model's binding list gets
            // LookupListService.FakeUnMappedListItem at the head of the drop-down.
            if (!HomeBaseApp.Model.Lists.BindingList.Equals(_listType))
            {
                dropDownList.Add(LookupListService.FakeUnMappedListItem);
            }

            foreach (LookupListItem item in _listType.ListItems)
            {
                // Only items that are both owned by and active on SolteBex can be chosen.
                if (item.IsBelravelOwned && item.IsBelravelActive)
                    dropDownList.Add(item);
            }
            return dropDownList;
        }

        private void OnCustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            int sourceRow = e.ListSourceRow;
            // The grid's DataSource is this same list, so ListSourceRow indexes it directly.
            LookupListItemMapping item = _customBookAttributeList[sourceRow];
            if (item.IsExistingListItem || item.IsConfirmedMap)
            {
                e.Visible = false;
                e.Handled = true;
            }
            else
                e.Visible = true;
        }
        public bool AreAllListItemsMapped()
        {
            // Returns true when mapping is not required.
            if (!_listType.IsMappingRequired)
                return true;

            // A row counts as done when it is either mapped or an existing item, and the first row
            // that is neither returns false. An empty list returns true.
            foreach(LookupListItemMapping item in _customBookAttributeList)
            {
                if (!item.IsListItemMapped && !item.IsExistingListItem)
                    return false;
            }
            return true;
        }
    }
}
