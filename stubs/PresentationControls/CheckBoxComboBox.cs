// Stand-in for the PresentationControls CheckBoxComboBox library: a drop-down list whose entries
// are check boxes. Only the members that Evrotec.CustomCheckBoxComboBox calls are here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>One entry of the list: a check box that wraps the item added to Items.</summary>
    public class CheckBoxComboBoxItem : CheckBox
    {
        public CheckBoxComboBoxItem(object comboBoxItem)
        {
            ComboBoxItem = comboBoxItem;
            Text = comboBoxItem?.ToString();
            AutoSize = true;
        }

        public object ComboBoxItem { get; }
    }

    /// <summary>The check boxes of the list; the string indexer finds an entry by its text.</summary>
    public class CheckBoxComboBoxItemList : List<CheckBoxComboBoxItem>
    {
        public CheckBoxComboBoxItem this[string text]
        {
            get
            {
                var item = this.FirstOrDefault(i => i.Text == text);
                if (item == null)
                    throw new ArgumentOutOfRangeException(nameof(text), "Brak pozycji: " + text);
                return item;
            }
        }
    }

    public class CheckBoxComboBox : ComboBox
    {
        readonly CheckBoxComboBoxItemList _items = new CheckBoxComboBoxItemList();

        /// <summary>The box is drawn here, so that it shows Text (the checked entries), not one selected entry.</summary>
        public CheckBoxComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public CheckBoxProperties CheckBoxProperties { get; set; } = new CheckBoxProperties();
        public string DisplayMemberSingleItem { get; set; }
        public event EventHandler CheckBoxCheckedChanged;

        /// <summary>Check boxes kept in step with Items: new entries are wrapped, removed ones dropped.</summary>
        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                var obiekty = Items.Cast<object>().ToList();
                _items.RemoveAll(i => !obiekty.Contains(i.ComboBoxItem));
                foreach (var o in obiekty.Where(o => _items.All(i => i.ComboBoxItem != o)))
                {
                    var item = new CheckBoxComboBoxItem(o) { ForeColor = CheckBoxProperties.ForeColor };
                    item.CheckedChanged += (s, e) => { Invalidate(); CheckBoxCheckedChanged?.Invoke(s, e); };
                    _items.Add(item);
                }
                return _items;
            }
        }

        /// <summary>The texts of the checked entries, joined with commas.</summary>
        public override string Text
        {
            get { return string.Join(", ", CheckBoxItems.Where(i => i.Checked).Select(i => i.Text)); }
            set { }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            var tekst = (e.State & DrawItemState.ComboBoxEdit) != 0 || e.Index < 0 ? Text : GetItemText(Items[e.Index]);
            TextRenderer.DrawText(e.Graphics, tekst, e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            BeginInvoke(new Action(() =>
            {
                DroppedDown = false;
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Font = Font, MinimumSize = new Size(Width, 0) };
                panel.Controls.AddRange(CheckBoxItems.ToArray());
                var lista = new ToolStripDropDown();
                lista.Items.Add(new ToolStripControlHost(panel));
                // The list is disposed once closed; the check boxes stay with the combo box.
                lista.Closed += (s, a) =>
                {
                    panel.Controls.Clear();
                    Invalidate();
                    if (IsHandleCreated) BeginInvoke(new Action(lista.Dispose)); else lista.Dispose();
                };
                lista.Show(this, 0, Height);
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _items.ForEach(i => i.Dispose());
            base.Dispose(disposing);
        }
    }
}
