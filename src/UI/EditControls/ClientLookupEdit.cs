/*
 * Wraps a DevExpress LookUpEdit as a client picker that displays client names and yields the
 * selected client object itself as its value. Set InFilterMode before calling
 * InitializeClientGrid, which binds the client list, builds the id and name columns, and picks the
 * search mode from that flag. When the user types a name that matches no client, the editor's
 * ProcessNewValue event reaches OnNewClientNameEntered. Outside filter mode, that handler offers
 * to create the client by raising AddNewClientClicked and tells the editor whether a client was
 * added.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.UI.MetaModel;

namespace HomeBase.UI.EditControls
{
    public class ClientLookupEdit : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.LookUpEdit clientLookupEdit;
        private bool _inFilterMode = false;
        private System.ComponentModel.IContainer components = null;

        public ClientLookupEdit()
        {
            InitializeComponent();

            clientLookupEdit.Properties.ProcessNewValue += new ProcessNewValueEventHandler(this.OnNewClientNameEntered);
        }

        #region Public Properties

        public string EditText
        {
            get { return this.clientLookupEdit.Text; }
        }

        public object EditValue
        {
            get { return this.clientLookupEdit.EditValue; }
            set { this.clientLookupEdit.EditValue = value; }
        }

        /// <summary>
        /// Subscriptions go straight to the inner editor, so handlers receive the inner LookUpEdit
        /// as sender rather than this control.
        /// </summary>
        public event EventHandler EditValueChanged
        {
            add { this.clientLookupEdit.EditValueChanged += value; }
            remove { this.clientLookupEdit.EditValueChanged -= value; }
        }

        /// <summary>
        /// Raised only after the user confirms creating a typed, unknown client. Handlers set
        /// NewClientAdded on the args to tell the editor that the new value was accepted.
        /// </summary>
        public event AddNewClientClickedEventHandler AddNewClientClicked;

        public RepositoryItemLookUpEdit Properties { get { return clientLookupEdit.Properties; } }

        /// <summary>
        /// Read on every unknown-name entry, but the search mode is chosen only inside
        /// InitializeClientGrid, so changing this flag later leaves the search mode as it was.
        /// </summary>
        public bool InFilterMode
        {
            get { return _inFilterMode; }
            set { _inFilterMode = value; }
        }
        #endregion


        /// <summary>
        /// Purpose: performs all the client-grid-specific initializations.
        /// 
        /// </summary>
        public void InitializeClientGrid()
        {
            //make the null text self-instructive
            clientLookupEdit.Properties.NullText = HomeBase.ResourceFiles.DisplayMessages.FieldAdapter_NotSpecified;

            clientLookupEdit.Properties.DataSource = HomeBaseApp.Model.Clients.GetClientsForClientLookupEdit();

            //The loader currently doesnt communicate Meta info to the data structure
            //Until then we're using a hack to do it here
            HomeBase.DataModel.MetaTableWrap clientTable = HomeBaseApp.Model.MetaService.GetTableByName("Client");
            HomeBase.DataModel.MetaFieldWrap clientIdField = clientTable.GetFieldByName("ClientId");
            HomeBase.DataModel.MetaFieldWrap clientNameField = clientTable.GetFieldByName("ClientName");
            clientLookupEdit.Properties.DisplayMember = "ClientName";
            // XPO objects expose themselves through the This property, so EditValue holds the
            // client object rather than its id.
            clientLookupEdit.Properties.ValueMember = "This";
            this.clientLookupEdit.Properties.AllowNullInput = DefaultBoolean.True;

            LookUpColumnInfoCollection columns = clientLookupEdit.Properties.Columns;
            // Columns are appended to whatever the collection already holds. The id column is
            // given width 40 and the name column 0 before BestFit sizes them.
            columns.Add(new LookUpColumnInfo(clientIdField.Field.FieldName, clientIdField.Field.DisplayName, 40));
            columns.Add(new LookUpColumnInfo(clientNameField.Field.FieldName, clientNameField.Field.DisplayName, 0));
            clientLookupEdit.Properties.BestFit();

            clientLookupEdit.Properties.TextEditStyle = TextEditStyles.Standard;
            if(InFilterMode)
            {
                clientLookupEdit.Properties.SearchMode = SearchMode.AutoComplete;
            }
            else
            {
                clientLookupEdit.Properties.SearchMode = SearchMode.AutoFilter;
            }
            // Index 1 is the name column, the second one added above.
            clientLookupEdit.Properties.AutoSearchColumnIndex = 1;//search by name
        }


        #region Event Handlers

        private void OnNewClientNameEntered(object sender, ProcessNewValueEventArgs e)
        {
            if (InFilterMode)
            { 
                // In filter mode, typed text that matches no client is never offered for creation
                // and Handled is set to false.
                e.Handled = false; 
                return;
            }

            // Blank input ends here, with no prompt and no change to Handled.
            if(!HomeBase.Utilities.StringEval.HasValue(HomeBase.Utilities.StringUtil.GetStringOrNull(e.DisplayValue)))
            { 
                return; 
            }

            string messageBoxText = String.Format(HomeBase.ResourceFiles.UserInterface.ClientLookupEdit_NoClientExists, e.DisplayValue);
            DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(messageBoxText,
                HomeBase.ResourceFiles.UserInterface.ClientLookupEdit_NoClientExists_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Yes)
            {
                // Example: the user types Smith and answers Yes, so Smith is passed as
                // InitialClientName. If a handler reports NewClientAdded true, Handled becomes
                // true; otherwise it becomes false. With no subscriber, Handled is left as it was.
                AddNewClientClickedEventArgs args = new AddNewClientClickedEventArgs();
                if (e.DisplayValue != null)
                {
                    args.InitialClientName = e.DisplayValue.ToString();
                    if (this.AddNewClientClicked != null)//the app wires for this event
                    {
                        this.AddNewClientClicked(this, args);
                        //If the dialog call went well, the new value is added in the exchange. If the user decided not to bother, it doesnt.
                        e.Handled = args.NewClientAdded;
                    }
                }
            }
            else
            {
                e.Handled = false;
            }
        }


        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The inner editor fills this 255 by 20 control and carries a single drop-down button.
        /// </summary>
        private void InitializeComponent()
        {
            this.clientLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clientLookupEdit
            // 
            this.clientLookupEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientLookupEdit.Location = new System.Drawing.Point(0, 0);
            this.clientLookupEdit.Name = "clientLookupEdit";
            this.clientLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.clientLookupEdit.Size = new System.Drawing.Size(255, 20);
            this.clientLookupEdit.TabIndex = 0;
            // 
            // ClientLookupEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientLookupEdit);
            this.Name = "ClientLookupEdit";
            this.Size = new System.Drawing.Size(255, 20);
            ((System.ComponentModel.ISupportInitialize)(this.clientLookupEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
