/*
 * Handler for button-edit clicks; plain EventArgs carry no extra data.
 */
using System;
namespace HomeBase.Events
{
    public delegate void ButtonEditClickedEventHandler(object sender, EventArgs args);
}
