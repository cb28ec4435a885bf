/*
 * Labelled text box for one setting that filters input as it is typed and checks it on demand.
 * TextChanged cuts text longer than TextLength. In decimal mode it also deletes the character
 * before the caret until the text parses; in other modes it raises ZmianaTekstu to report whether the
 * box is empty. Valitate runs the required, length, number and folder-existence checks in order
 * and throws on the first failure. On load an empty box receives DefaultValue, and ChangeLevel
 * shows the control only from its difficulty level upward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SynchronizatorECommerce2Ksiegowy;
using System.IO;

namespace Evrotec
{
    public partial class CustomTextBox : UserControl, IDifficultyLevel
    {

        string tekst = String.Empty;
        /// <summary>
        /// Raised with sender 1 when the box holds text and 2 when it is empty; never raised in
        /// decimal mode.
        /// </summary>
        public event EventHandler ZmianaTekstu;
        System.Windows.Forms.ToolTip ToolTipTextBox = new System.Windows.Forms.ToolTip();
        bool _IsDecimal = false;
        string _defaultvalue = String.Empty;
        bool _zalezneOdInnejKontrolki = false;
        int _CustomWidth = 90;
        int _textLength = 100;
        bool _ispath = false;

        public CustomTextBox()
        {
            InitializeComponent();
            ToolTipTextBox.IsBalloon = true;
            ToolTipTextBox.InitialDelay = 0;
            this.SelectedItemTextBox.TextChanged += new EventHandler(SelectedItemTextBox_TextChanged);
            this.Load += new EventHandler(CustomTextBox_Load);
        }

        void CustomTextBox_Load(object sender, EventArgs e)
        {
            // Only an empty box takes the default, so text set before the control is shown is
            // kept.
            if (String.IsNullOrEmpty(this.TextBox)) if (!String.IsNullOrEmpty(DefaultValue)) SetDefaultValue();
        }

        void SelectedItemTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this.IsDecimal)
            {
                // Each failed parse removes the character before the caret (the one just typed), or
                // the last character when the caret is at the start, and setting Text fires this
                // handler again. So "1a|2" becomes "12", and "12a" set from code becomes "12".
                // Parsing uses the current culture.
                decimal temp = 0;
                if (this.SelectedItemTextBox.Text == String.Empty)
                {
                    tekst = this.SelectedItemTextBox.Text;
                }
                else
                    if (!decimal.TryParse(SelectedItemTextBox.Text, out temp))
                    {
                        int pozycja = SelectedItemTextBox.SelectionStart > 0 ? SelectedItemTextBox.SelectionStart - 1 : SelectedItemTextBox.Text.Length - 1;
                        SelectedItemTextBox.Text = SelectedItemTextBox.Text.Remove(pozycja, 1);
                        SelectedItemTextBox.SelectionStart = pozycja;
                    }
            }
            else
            {
                if (SelectedItemTextBox.Text != String.Empty)
                {
                    if (ZmianaTekstu != null) ZmianaTekstu(1, e);
                }
                else
                {
                    if (ZmianaTekstu != null) ZmianaTekstu(2, e);
                }
            }
            // Runs after the checks above and cuts text beyond TextLength. With a limit of 5,
            // "abcdefg" becomes "abcde".
            if (SelectedItemTextBox.Text.Length > TextLength)
            {
                SelectedItemTextBox.Text = SelectedItemTextBox.Text.Remove(TextLength, SelectedItemTextBox.Text.Length - TextLength);
            }
        }

        public bool IsRequired { get; set; }

        public DifficultyLevels.Difficulty DifficultyLevel { get; set; }

        public String Label
        {
            get { return TreśćUstawienia.Text; }
            set { TreśćUstawienia.Text = value; }
        }

        public String ToolTip
        {
            get { return ToolTipTextBox.GetToolTip(this.SelectedItemTextBox); }
            set
            {
                // Converts a literal backslash-n into a line break, and sets the tip on the box,
                // the label and the control itself.
                string podpowiedz = value.Replace("\\n", Environment.NewLine);
                ToolTipTextBox.SetToolTip(this.SelectedItemTextBox, podpowiedz);
                ToolTipTextBox.SetToolTip(this.TreśćUstawienia, podpowiedz);
                ToolTipTextBox.SetToolTip(this, podpowiedz);
            }
        }

        public bool IsDecimal { get { return _IsDecimal; } set { _IsDecimal = value; } }

        public string TextBox
        {
            get
            {
                return this.SelectedItemTextBox.Text;
            }
            set
            {
                this.SelectedItemTextBox.Text = value;
            }
        }

        public char PasswordChar
        {
            get
            {
                return this.SelectedItemTextBox.PasswordChar;
            }
            set
            {
                this.SelectedItemTextBox.PasswordChar = value;
            }
        }

        public void Valitate()
        {
            // The checks run in this order, and the first failure throws with the label in its
            // message. The box is made white again only when every check passes.
            if (this.SelectedItemTextBox.Text == String.Empty && this.IsRequired)
            {
                this.SelectedItemTextBox.BackColor = Color.Red;
                throw new Exception("Wymagane pole nie jest wypełnione właściwie: " + this.Label);
            }
            if (this.SelectedItemTextBox.Text.Length > TextLength)
            {
                SelectedItemTextBox.BackColor = Color.Red;
                throw new Exception("Pole " + Label + " zawiera za dużo znaków. Maksymalna długość dla tego pola wynosi: " + TextLength);
            }
            decimal temp = 0;
            // Empty text skips the number check, so an optional decimal field may stay blank.
            if ((this.SelectedItemTextBox.Text != String.Empty) && (this.IsDecimal & !decimal.TryParse(this.SelectedItemTextBox.Text, out temp)))
            {
                this.SelectedItemTextBox.BackColor = Color.Red;
                throw new Exception("Pole " + this.Label + " nie jest wartością liczbową. Wpisz poprawną wartość.");
            }
            // IsPath requires an existing folder, not a file; an empty value is accepted.
            if (this.SelectedItemTextBox.Text != "" && this.IsPath && !Directory.Exists(SelectedItemTextBox.Text))
            {
                throw new Exception("Ścieżka podana w '"+Label+ "' nie istnieje!");
            }

            this.SelectedItemTextBox.BackColor = Color.White;
        
        }

        public void Error()
        {
            this.SelectedItemTextBox.BackColor = Color.Red;
        }

        public void OK()
        {
            this.SelectedItemTextBox.BackColor = Color.White;
        }

        public string DefaultValue
        {
            get { return _defaultvalue; }
            set { _defaultvalue = value; }
        }

        public void SetDefaultValue()
        {
            // Goes through the TextBox setter, so the default also passes through the TextChanged
            // filter.
            this.TextBox = this.DefaultValue;
        }

        public bool ZalezneOdInnejKontrolki
        { get { return _zalezneOdInnejKontrolki; } set { _zalezneOdInnejKontrolki = value; } }

        /// <summary>
        /// Reapplies the width at once through the resize handler, which ignores its null
        /// arguments.
        /// </summary>
        public Int32 CustomWidth { get { return _CustomWidth; } set { _CustomWidth = value; KontrolkaUstawien_SizeChanged(null, null); } }

        public Int32 TextLength { get { return _textLength; } set { _textLength = value; } }

        public bool IsPath { get { return _ispath; } set { _ispath = value; } }

        private void KontrolkaUstawien_SizeChanged(object sender, EventArgs e)
        {
            this.SelectedItemTextBox.Width = this.CustomWidth;
        }

        private void KontrolkaUstawien_Load(object sender, EventArgs e)
        {
            this.SelectedItemTextBox.Width = this.CustomWidth;
        }

        public void ChangeLevel(DifficultyLevels.Difficulty level)
        {
            // Visibility depends on the level alone; BlockVisibility is not consulted here.
            if(level >= this.DifficultyLevel) this.Visible = true;
            else this.Visible= false;
        }
    }
}
