// Stand-in for the Westwind.Windows form base class, which can't be had here: a small working
// replacement with the members this program calls. BindData and UnbindData copy values between
// the form's ww controls and the members their BindingSource and BindingSourceMember name.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Westwind.Windows
{
	/// <summary>
	/// The messages of the controls whose values could not be unbound.
	/// </summary>
	public class BindingErrors : List<string>
	{
	}

	public class wwWinForm : Form
	{
		private Timer StatusTimer;

		/// <summary>
		/// Copies each bound member's value into its control's BindingProperty.
		/// </summary>
		public void BindData()
		{
			foreach (Control Control in GetBoundControls(this.Controls))
			{
				object Source = GetValue(this, GetSetting(Control, "BindingSource"));
				object Value = GetValue(Source, GetSetting(Control, "BindingSourceMember"));
				PropertyInfo Property = Control.GetType().GetProperty(GetSetting(Control, "BindingProperty"));

				if (Property.PropertyType == typeof(string))
					Value = Value == null ? "" : Value.ToString();

				Property.SetValue(Control, Value, null);
			}
		}

		/// <summary>
		/// Copies each control's BindingProperty back into its member, converted to the member's type.
		/// </summary>
		public virtual BindingErrors UnbindData()
		{
			BindingErrors Errors = new BindingErrors();

			foreach (Control Control in GetBoundControls(this.Controls))
			{
				try
				{
					object Source = GetValue(this, GetSetting(Control, "BindingSource"));
					MemberInfo Member = GetMember(Source, GetSetting(Control, "BindingSourceMember"));
					object Value = Control.GetType().GetProperty(GetSetting(Control, "BindingProperty")).GetValue(Control, null);

					if (Member is FieldInfo)
						((FieldInfo) Member).SetValue(Source, ConvertTo(Value, ((FieldInfo) Member).FieldType));
					else
						((PropertyInfo) Member).SetValue(Source, ConvertTo(Value, ((PropertyInfo) Member).PropertyType), null);
				}
				catch (Exception ex)
				{
					string Message = GetSetting(Control, "BindingErrorMessage");
					if (string.IsNullOrEmpty(Message))
						Message = GetSetting(Control, "UserFieldName") + ": " + ex.Message;
					Errors.Add(Message);
				}
			}

			return Errors;
		}

		public void StatusMessage(string Message)
		{
			this.StatusMessage(Message, 0);
		}

		/// <summary>
		/// Shows the message, and with Seconds above 0 goes back to the default (a null message)
		/// after that time.
		/// </summary>
		public void StatusMessage(string Message, int Seconds)
		{
			if (this.StatusTimer == null)
			{
				this.StatusTimer = new Timer();
				this.StatusTimer.Tick += delegate
				{
					this.StatusTimer.Stop();
					this.OnStatusMessage(null);
				};
			}
			this.StatusTimer.Stop();

			this.OnStatusMessage(Message);

			if (Seconds > 0)
			{
				this.StatusTimer.Interval = Seconds * 1000;
				this.StatusTimer.Start();
			}
		}

		public virtual void OnStatusMessage(string Message)
		{
		}

		private static IEnumerable<Control> GetBoundControls(Control.ControlCollection Controls)
		{
			foreach (Control Control in Controls)
			{
				if (!string.IsNullOrEmpty(GetSetting(Control, "BindingSource")))
					yield return Control;

				foreach (Control Child in GetBoundControls(Control.Controls))
					yield return Child;
			}
		}

		private static string GetSetting(Control Control, string Name)
		{
			PropertyInfo Property = Control.GetType().GetProperty(Name);
			if (Property == null)
				return null;
			return Property.GetValue(Control, null) as string;
		}

		private static MemberInfo GetMember(object Instance, string Name)
		{
			return Instance.GetType().GetMember(Name, BindingFlags.Public | BindingFlags.Instance)[0];
		}

		private static object GetValue(object Instance, string Name)
		{
			MemberInfo Member = GetMember(Instance, Name);
			if (Member is FieldInfo)
				return ((FieldInfo) Member).GetValue(Instance);
			return ((PropertyInfo) Member).GetValue(Instance, null);
		}

		private static object ConvertTo(object Value, Type Type)
		{
			if (Type.IsEnum)
				return Enum.Parse(Type, Value.ToString());
			return Convert.ChangeType(Value, Type);
		}
	}
}
