using System;
using System.Windows.Forms;

// The input controls below set IsDirty when their value changes. The owning form clears the
// flags (ResetDirtyFlag) once it has loaded its values, so later changes are the user's.

namespace EVVETIA.GEN.PLayer.FormsUIComponents
{
    public class SymelorTreeView : TreeView
    {
    }

    public class SymelorTextBox : TextBox
    {
        public bool IsDirty { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnTextChanged(e);
        }
    }

    public class SymelorComboBox : ComboBox
    {
        public bool IsDirty { get; set; }

        /// <summary>
        /// While true, changes of the selection or text do not set IsDirty.
        /// </summary>
        public bool LoadingControl { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!LoadingControl)
                IsDirty = true;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!LoadingControl)
                IsDirty = true;
            base.OnTextChanged(e);
        }
    }

    public class SymelorNumericUpDown : NumericUpDown
    {
        public bool IsDirty { get; set; }

        protected override void OnValueChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnValueChanged(e);
        }
    }

    public class SymelorCheckBox : CheckBox
    {
        public bool IsDirty { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnCheckedChanged(e);
        }

        // Indeterminate <-> Checked changes CheckState but not Checked.
        protected override void OnCheckStateChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnCheckStateChanged(e);
        }
    }

    public class SymelorRadioButton : RadioButton
    {
        public bool IsDirty { get; set; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnCheckedChanged(e);
        }
    }

    public class SymelorDateTimePicker : DateTimePicker
    {
        public bool IsDirty { get; set; }

        protected override void OnValueChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnValueChanged(e);
        }
    }

    /// <summary>
    /// With CheckBoxes the checked items are the value, otherwise the selection is.
    /// </summary>
    public class SymelorListView : ListView
    {
        public bool IsDirty { get; set; }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            IsDirty = true;
            base.OnItemChecked(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!CheckBoxes)
                IsDirty = true;
            base.OnSelectedIndexChanged(e);
        }
    }

    public class SymelorListBox : ListBox
    {
        public bool IsDirty { get; set; }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            IsDirty = true;
            base.OnSelectedIndexChanged(e);
        }
    }

    public class SymelorCheckedListBox : CheckedListBox
    {
        public bool IsDirty { get; set; }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            IsDirty = true;
            base.OnItemCheck(ice);
        }
    }
}
