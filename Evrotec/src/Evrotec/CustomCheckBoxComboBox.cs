/*
 * Labelled multi-select drop-down for one setting, built on a CheckBoxComboBox whose items are
 * WpisUstawienia entries. Callers fill it with AddItem, then read or write the checked set through
 * SelectedItems as one string of keys joined by Separator. Valitate marks the list red and throws
 * when a required setting has nothing selected. ChangeLevel shows or hides the control by
 * comparing the chosen difficulty with DifficultyLevel. Check-box toggles raise
 * SelectedItemChanged with the number of checked boxes as the sender.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PresentationControls;
using SynchronizatorECommerce2Ksiegowy;

namespace Evrotec
{
    public partial class CustomCheckBoxComboBox : UserControl, IDifficultyLevel
    {
        /// <summary>
        /// Number of checked boxes, counted on each toggle and sent as the sender of SelectedItemChanged.
        /// </summary>
        private int zaznaczone = 0;
        bool _blockvisibility = false;
        char _separator = ';';
        int _CustomWidth = 90;

        public CustomCheckBoxComboBox()
        {
            InitializeComponent();
            ToolTipTTip.IsBalloon = true;
            ToolTipTTip.InitialDelay = 0;
            // Each toggle of an item's check box reaches SelectedItemCombo_CheckBoxCheckedChanged,
            // which updates the count.
            SelectedItemCombo.CheckBoxCheckedChanged += SelectedItemCombo_CheckBoxCheckedChanged;
        }

        public void Error()
        {
            SelectedItemCombo.BackColor = Color.Red;
        }

        public void OK()
        {
            SelectedItemCombo.BackColor = Color.White;
        }

        public bool BlockVisibility
        { get { return _blockvisibility; } set { _blockvisibility = value; } }

        void SelectedItemCombo_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (SelectedItemChanged != null)
            {
                // The checked boxes are counted anew, so toggles made before a handler subscribed
                // or before the list was cleared and refilled count as they stand: three checks and
                // one uncheck send 2.
                zaznaczone = SelectedItemCombo.CheckBoxItems.Count(o => o.Checked);
                
                SelectedItemChanged(zaznaczone, new EventArgs());
            }
        }

        
        public bool IsRequired { get; set; }

        public DifficultyLevels.Difficulty DifficultyLevel { get; set; }

        public string CheckBoxItems
        {
            set
            {
                // Checks the item that the list's string indexer returns for value and never
                // unchecks the others.
                this.SelectedItemCombo.CheckBoxItems[value].Checked = true;
            }
        }

        public String Label
        {
            get { return TreśćUstawienia.Text; }
            set { TreśćUstawienia.Text = value; }
        }

        System.Windows.Forms.ToolTip ToolTipTTip = new System.Windows.Forms.ToolTip();
        
        public String ToolTip
        { get { return ToolTipTTip.GetToolTip(SelectedItemCombo); } 
           set {
               // Turns the two characters backslash and n into a line break, so text typed in the
               // designer can span lines. The tip is set on the list, the label and the control
               // itself, so hovering anywhere shows it.
               string podpowiedz = value.Replace("\\n",Environment.NewLine);
               ToolTipTTip.SetToolTip(this.SelectedItemCombo, podpowiedz);
               ToolTipTTip.SetToolTip(this.TreśćUstawienia, podpowiedz);
               ToolTipTTip.SetToolTip(this, podpowiedz);
           }
        }
        
        public void Clear()
        {
            this.SelectedItemCombo.Items.Clear();
        }

        public int Count()
        {
            return this.SelectedItemCombo.Items.Count;
        }

        public string SelectedItems
        {
            get
            {
                // Joins the keys of checked entries with Separator and drops the trailing one.
                // Checking keys 3 and "ab" with ';' gives "3;ab", and checking nothing gives an
                // empty string.
                string klucze = String.Empty;
                foreach (CheckBoxComboBoxItem o in SelectedItemCombo.CheckBoxItems)
                {
                    if (o.ComboBoxItem is WpisUstawienia && o.Checked)
                        if ((o.ComboBoxItem as WpisUstawienia).KluczInt == null)
                        {
                            klucze += (o.ComboBoxItem as WpisUstawienia).KluczString + this.Separator;
                        }
                        else
                        {
                            klucze += (o.ComboBoxItem as WpisUstawienia).KluczInt.ToString() + this.Separator;
                        }
                }
                return klucze.TrimEnd(Separator);
            }
            set
            {
                // value must not be null. Every item is unchecked first, so the string replaces
                // the whole selection. Empty tokens, such as the one in "3;;ab", are skipped.
                string[] wartosci = value.Split(Separator);
                foreach (CheckBoxComboBoxItem o in SelectedItemCombo.CheckBoxItems)
                {
                    o.Checked = false;
                    int testInt = 0;
                    foreach (string wartosc in wartosci)
                    {
                       
                        // A token checks an item when it equals the string key, the int key or the
                        // display text, so a token "Cash" checks an item shown as Cash whatever
                        // its key is.
                        if (o.ComboBoxItem is WpisUstawienia && wartosc != "")
                        {
                            if ((o.ComboBoxItem as WpisUstawienia).KluczInt == null && (o.ComboBoxItem as WpisUstawienia).KluczString == wartosc)
                            {
                                o.Checked = true;
                                break;
                            }
                            else if (int.TryParse(wartosc, out testInt) && (o.ComboBoxItem as WpisUstawienia).KluczInt == Convert.ToInt32(wartosc) || 
                                (o.ComboBoxItem as WpisUstawienia).TrescWartosc == wartosc)
                            {
                                o.Checked = true;
                                break;
                            }
                            
                        }
                    }
                }
            }
        }

        public void AddItem(WpisUstawienia wpis)
        {
            // SelectedItems would split a key that contains Separator into two tokens, so such
            // entries are refused.
            if (wpis.KluczString.Contains(Separator))
            {
                throw new Exception("Błąd wewnętrzny programu, przekaż administratorowi tą wiadomość. W nazwie klucza wyboru został użyty seperator listy");
            }
            this.SelectedItemCombo.Items.Add(wpis);
        }

        public void Valitate()
        {
            // Empty display text counts as nothing selected. For a required setting the list then
            // turns red and an exception naming the label is thrown; otherwise the colour is reset
            // to white.
            if ((this.SelectedItemCombo.Text == String.Empty) && this.IsRequired)
            {
                this.SelectedItemCombo.BackColor = Color.Red;
                throw new Exception("Wymagane ustawienia nie zostały zaznaczone: " + this.Label);
            }
            this.SelectedItemCombo.BackColor = Color.White;
        }

        public char Separator { get { return _separator; } set { _separator = value; } }

        public Int32 CustomWidth { get { return _CustomWidth; } set { _CustomWidth = value; } }
        
        private void KontrolkaUstawien_SizeChanged(object sender, EventArgs e)
        {
            // The list is docked to the right, so fixing its width here leaves the rest of the row
            // to the label. The width is applied on load and again on every resize.
            this.SelectedItemCombo.Width = this.CustomWidth;
        }

        private void KontrolkaUstawien_Load(object sender, EventArgs e)
        {
            this.SelectedItemCombo.Width = this.CustomWidth;    
        }

        public event EventHandler SelectedItemChanged;

        private void SelectedItemCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedItemChanged != null)
            {
                int numberChecked = 0;
                foreach (System.Windows.Forms.CheckBox o in SelectedItemCombo.Items)
                {
                    if (o.Checked) numberChecked++;
                }
                SelectedItemChanged(numberChecked, new EventArgs());
            }
        }

        public void ChangeLevel(DifficultyLevels.Difficulty level)
        {
            // BlockVisibility keeps the control hidden at every level. Otherwise the control shows
            // when level is at least DifficultyLevel.
            if (level >= this.DifficultyLevel && !this.BlockVisibility) this.Visible = true;
            else this.Visible = false;
        }

    }
}
