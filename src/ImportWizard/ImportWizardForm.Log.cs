/*
 * Gives the ImportWizardForm partial class a single static log4net logger. The logger is shared by
 * every instance, named after the form's type, and available to the class's other partial files.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using HomeBase.ConversionEngine.SourceFormatData;
using HomeBase.ConversionEngine;
using HomeBase.UI.Shell;
using HomeBase.DataAccess;
using HomeBase.BusinessObjects;
using Divelements.WizardFramework;
using DevExpress.XtraBars;
using CustomUserControls;
using DevExpress.Xpo;
using HomeBase.Utilities;
using log4net;

namespace HomeBase.ImportWizard
{
    public partial class ImportWizardForm : DevExpress.XtraEditors.XtraForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ImportWizardForm));
    }
}
