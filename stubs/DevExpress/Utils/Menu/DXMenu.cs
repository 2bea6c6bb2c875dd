// Stand-in for DevExpress.Utils.Menu: menu items that grids and buttons turn into WinForms menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>A drop-down that a DropDownButton can open below itself.</summary>
    public interface IDXDropDownControl
    {
        void Show(Control control, Point screenLocation);
    }

    public class DXMenuItem
    {
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) { Caption = caption; }

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;

        /// <summary>Raises Click (called by the menu host when the item is chosen).</summary>
        public void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class DXMenuItemCollection : IEnumerable<DXMenuItem>
    {
        readonly List<DXMenuItem> items = new List<DXMenuItem>();
        public void Add(DXMenuItem item) { if (item != null) items.Add(item); }
        public void Remove(DXMenuItem item) => items.Remove(item);
        public void Clear() => items.Clear();
        public int Count => items.Count;
        public DXMenuItem this[int index] => items[index];
        public IEnumerator<DXMenuItem> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }
}
