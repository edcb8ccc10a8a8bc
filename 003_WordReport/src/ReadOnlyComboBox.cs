using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.Lorririx.Talsatia.Forms
{
    /// <summary>
    /// A combo box whose text can't be typed over while it is read-only; it then shows the read-only
    /// colours, and the user still picks from its list.
    /// </summary>
    public class ReadOnlyComboBox : ComboBox
    {
        private bool readOnly;
        private Color readOnlyBackColor = SystemColors.Control;
        private Color readOnlyForeColor = SystemColors.WindowText;
        private Color backColor = SystemColors.Window;
        private Color foreColor = SystemColors.WindowText;

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (value && !readOnly)
                {
                    backColor = BackColor;
                    foreColor = ForeColor;
                }
                readOnly = value;
                DropDownStyle = readOnly ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                ShowColors();
            }
        }

        public Color ReadOnlyBackColor
        {
            get { return readOnlyBackColor; }
            set { readOnlyBackColor = value; ShowColors(); }
        }

        public Color ReadOnlyForeColor
        {
            get { return readOnlyForeColor; }
            set { readOnlyForeColor = value; ShowColors(); }
        }

        private void ShowColors()
        {
            BackColor = readOnly ? readOnlyBackColor : backColor;
            ForeColor = readOnly ? readOnlyForeColor : foreColor;
        }
    }
}
