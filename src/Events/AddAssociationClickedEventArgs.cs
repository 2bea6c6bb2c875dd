/*
 * Handler signature for clicks that request adding an association.
 */
using System.Windows.Forms;

namespace HomeBase.Events
{
    public delegate void AddAssociationClickedEventHandler(object sender, AddAssociationClickedEventArgs args);
}
