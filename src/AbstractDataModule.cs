using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Lormebex.Common;
using Lormebex.Printing;

namespace Lormebex
{
	/// <summary>
	/// The values of one part of an exam, kept by key; reads them from its pages (GetData), puts
	/// them back (SetData) and writes them into the report (FillRender).
	/// </summary>
	public class AbstractDataModule
	{
		protected string name;
		private Hashtable values = new Hashtable();

		/// <summary>
		/// The module that holds this one.
		/// </summary>
		public AbstractDataModule Parent;

		public object this[string key]
		{
			get { return values[key]; }
			set { values[key] = value; }
		}

		public virtual void Initialize()
		{
			values.Clear();
		}

		public virtual void GetData(Control control)
		{
		}

		public virtual void SetData(Control control)
		{
		}

		public virtual Render FillRender(Render render)
		{
			return render;
		}

		public int GetInt(string key)
		{
			return Convert.ToInt32(this[key]);
		}

		public double GetDouble(string key)
		{
			return Convert.ToDouble(this[key]);
		}

		public string GetString(string key)
		{
			return Convert.ToString(this[key]);
		}

		public bool GetBool(string key)
		{
			return Convert.ToBoolean(this[key]);
		}

		/// <summary>
		/// Null, "", 0 and 0.0 are empty.
		/// </summary>
		public bool EmptyVal(string key)
		{
			object v = this[key];
			return v == null || "".Equals(v) || 0.Equals(v) || 0.0.Equals(v);
		}

		public bool Empty(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>
		/// The position, from 1, of the checked radio button in the container (0 if none).
		/// </summary>
		public int GetRadioData(Control container)
		{
			ArrayList radios = FunHelp.findControls(container, typeof(RadioButton));
			for (int i = 0; i < radios.Count; i++)
				if (((RadioButton)radios[i]).Checked) return i + 1;
			return 0;
		}

		public void SetRadioData(string key, Control container)
		{
			ArrayList radios = FunHelp.findControls(container, typeof(RadioButton));
			for (int i = 0; i < radios.Count; i++)
				((RadioButton)radios[i]).Checked = GetInt(key) == i + 1;
		}

		/// <summary>
		/// Bit i set for each checked i-th check box of the container.
		/// </summary>
		public int GetCheckBoxData(Control container)
		{
			return FunHelp.findSelectedCheckBoxes(container);
		}

		public void SetCheckBoxData(string key, Control container)
		{
			ArrayList boxes = FunHelp.findControls(container, typeof(CheckBox));
			for (int i = 0; i < boxes.Count; i++)
				((CheckBox)boxes[i]).Checked = (GetInt(key) & (1 << i)) != 0;
		}

		public int GetCheckBoxPanelData(Control panel)
		{
			return GetCheckBoxData(panel);
		}

		public void SetCheckBoxDataPanel(string key, Control panel)
		{
			SetCheckBoxData(key, panel);
		}

		/// <summary>
		/// Puts the number into the box; 0 leaves the box empty.
		/// </summary>
		public void SetNumeric(string key, NumericTextBox box)
		{
			double v = GetDouble(key);
			box.Text = v == 0.0 ? "" : v.ToString(CultureInfo.InvariantCulture);
		}
	}
}
