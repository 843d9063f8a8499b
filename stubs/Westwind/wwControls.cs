// Stand-in for the Westwind.Windows data-bound controls, which can't be had here: the properties
// the designer sets. wwWinForm.BindData and UnbindData read BindingSource, BindingSourceMember
// and BindingProperty.
using System.Windows.Forms;

namespace Westwind.Windows
{
	public enum TextBoxInputTypes
	{
		Text
	}

	public class wwTextBox : TextBox
	{
		public string BindingSource { get; set; }
		public string BindingSourceMember { get; set; }
		public string BindingProperty { get; set; } = "Text";
		public string BindingErrorMessage { get; set; }
		public string DisplayFormat { get; set; }
		public string UserFieldName { get; set; }
		public TextBoxInputTypes InputType { get; set; }
	}

	public class wwComboBox : ComboBox
	{
		public string BindingSource { get; set; }
		public string BindingSourceMember { get; set; }
		public string BindingProperty { get; set; } = "Text";
		public string BindingErrorMessage { get; set; }
		public string DisplayFormat { get; set; }
		public string UserFieldName { get; set; }
	}

	public class wwCheckBox : CheckBox
	{
		public string BindingSource { get; set; }
		public string BindingSourceMember { get; set; }
		public string BindingProperty { get; set; } = "Checked";
		public string BindingErrorMessage { get; set; }
		public string DisplayFormat { get; set; }
		public string UserFieldName { get; set; }
	}
}
