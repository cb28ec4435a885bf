/*
 * Labelled single-choice drop-down for one setting, holding WpisUstawienia entries that are shown
 * by their text. SelectedItem reads the chosen key and selects an entry by key or by text, falling
 * back to DefaultValue when it is given null. On load, an optional setting without a default gets
 * a blank first entry, which SelectedItem reports as an empty string. ChangeLevel sets visibility
 * from the difficulty level and BlockVisibility. Every selection change raises SelectedItemChanged
 * with the control as sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;

namespace Evrotec
{
    public partial class CustomComboBox : UserControl, IDifficultyLevel
    {
        bool _isrequired = false;
        string _defaultvalue = String.Empty;
        bool _blockvisibility = false;
        int _CustomWidth = 90;
        

        public CustomComboBox()
        {
            InitializeComponent();
            ToolTipTTip.IsBalloon = true;
            ToolTipTTip.InitialDelay = 0;
        }

        public void Error()
        {
            this.SelectedItemCombo.BackColor = Color.Red;
        }

        public void OK()
        {
            this.SelectedItemCombo.BackColor = Color.White;
        }

        public bool IsRequired { get { return _isrequired; } set { _isrequired = value; } }

        public DifficultyLevels.Difficulty DifficultyLevel { get; set; }

        public String Label
        {
            get { return TreśćUstawienia.Text; }
            set { TreśćUstawienia.Text = value; }
        }

        System.Windows.Forms.ToolTip ToolTipTTip = new System.Windows.Forms.ToolTip();
        
        public String ToolTip
        { get { return ToolTipTTip.GetToolTip(SelectedItemCombo); }
            set {
                string podpowiedz = value.Replace("\\n", Environment.NewLine);
                ToolTipTTip.SetToolTip(this.SelectedItemCombo, podpowiedz);
                ToolTipTTip.SetToolTip(this.TreśćUstawienia, podpowiedz);
                ToolTipTTip.SetToolTip(this, podpowiedz);
            }
        }

        public int SelectedIndex
        {
            get
            {
                try
                {
                    // Any exception reads as -1, the same as no selection.
                    return this.SelectedItemCombo.SelectedIndex;
                }
                catch { return -1; }
            }
            set
            {
                try
                {
                    // Ignored while the list is empty. An index out of range or above
                    // Int16.MaxValue throws, and the selection is cleared instead, so 5 on a
                    // three-item list leaves nothing selected.
                    if (this.SelectedItemCombo.Items.Count > 0) this.SelectedItemCombo.SelectedIndex = Convert.ToInt16(value);
                }
                catch { this.SelectedItemCombo.SelectedIndex = -1; }
            }
        }

        public string DefaultValue
        {
            get { return _defaultvalue; }
            set { _defaultvalue = value; }
        }

        public void SetDefaultValue()
        {
            // A null default leaves the selection as it is. A non-null default takes the non-null
            // branch of SelectedItem, so the two members never call each other endlessly.
            if (DefaultValue != null)
            {
                this.SelectedItem = this.DefaultValue;
            }
        }

        public bool BlockVisibility
        { get { return _blockvisibility; } set { _blockvisibility = value; } }

        public void Clear()
        {
            this.SelectedItemCombo.Items.Clear();
        }

        public String SelectedItem
        {
            get
            {
                // Index 0 with empty text is the blank entry added on load, whose key -1 would
                // otherwise be returned. That entry and no selection both read as "".
                if (SelectedIndex == -1 || (SelectedIndex == 0 && String.IsNullOrEmpty((SelectedItemCombo.SelectedItem as WpisUstawienia).TrescWartosc)))
                    return "";
                else
                    return (SelectedItemCombo.SelectedItem as WpisUstawienia).KluczString;
            }
            set
            {
                if (value == null)
                {
                    this.SetDefaultValue();
                }
                else
                foreach (WpisUstawienia o in SelectedItemCombo.Items)
                {
                    // Matches on key or display text. Every item is tested, so the last match
                    // wins, and with no match the selection stays as it was. All items must be
                    // WpisUstawienia, or the loop's cast throws.
                    if (o.KluczString == value || o.TrescWartosc == value)
                    {
                        SelectedItemCombo.SelectedItem = o;
                    }
                }
            }
        }

        public bool Contains(string value)
        {
            foreach (object o in SelectedItemCombo.Items)
            {
                // Compares display text only, never keys.
                if (o is WpisUstawienia) if ((o as WpisUstawienia).TrescWartosc == value)
                    {
                        return true;
                    }
            }
            return false;
        }

        public int Count()
        {
            return this.SelectedItemCombo.Items.Count;
        }

        public void AddItem(WpisUstawienia wpis)
        {
            this.SelectedItemCombo.Items.Add(wpis);
        }
        
        public void Valitate()
        {
            // Empty text means nothing is chosen. A required list then turns red and throws an
            // exception naming its label; otherwise it goes back to white.
            if (((this.SelectedItemCombo.Text == String.Empty) && this.IsRequired) || ((this.SelectedItemCombo.Text == null) && this.IsRequired))
            {
                this.SelectedItemCombo.BackColor = Color.Red;
                throw new Exception("Wymagane pole nie zostało wybrane: " + this.Label);
            }
            this.SelectedItemCombo.BackColor = Color.White;
        }


        public void ChangeLevel(DifficultyLevels.Difficulty level)
        {
            // Visible when the level suffices and the control is not blocked. Hidden when the
            // level is too low. A blocked control at a sufficient level keeps whatever visibility
            // it already had.
            if (level >= this.DifficultyLevel && !this.BlockVisibility) this.Visible = true;
            else if (level < this.DifficultyLevel && this.BlockVisibility) this.Visible = false;
            else if (!this.BlockVisibility) this.Visible = false;
        }

        public Int32 CustomWidth
        {
            get
            {
                return _CustomWidth;
            }
            set
            {
                _CustomWidth = value;
                // Reapplies the width at once; the handler ignores its null arguments.
                KontrolkaUstawien_SizeChanged(null, null);
            }
        }

        private void KontrolkaUstawien_SizeChanged(object sender, EventArgs e)
        {
            this.SelectedItemCombo.Width = this.CustomWidth;
        }

        private void KontrolkaUstawien_Load(object sender, EventArgs e)
        {
            this.SelectedItemCombo.Width = this.CustomWidth;
            if (!this.IsRequired && (this.DefaultValue == "" || this.DefaultValue == null))
            {
                // Load runs once, so after Clear this blank entry is gone for good. Its key is -1,
                // and SelectedItem reports it as an empty choice. An entry chosen before load
                // stays chosen.
                object wybrany = SelectedItemCombo.SelectedItem;
                SelectedItemCombo.Items.Insert(0, new WpisUstawienia("", -1));
                SelectedItemCombo.SelectedItem = wybrany;
            }
        }

        public event EventHandler SelectedItemChanged;

        private void SelectedItemCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The sender is the control itself, whereas the check-list control sends a count.
            if (SelectedItemChanged != null) SelectedItemChanged(this, new EventArgs());
        }
    }

   
}
