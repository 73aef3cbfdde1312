/*
 * Lays out a "Data badania:" label and a short-format date picker side by side in one auto-sized
 * flow panel; Page1 reads the exam date from DataBadania.
 */
using System.Windows.Forms;

namespace Lormebex.Common
{
	/// <summary>
	/// The exam's description on Page1: its date.
	/// </summary>
	public class OpisBadania : FlowLayoutPanel
	{
		public DateTimePicker DataBadania;

		public OpisBadania()
		{
			Label label = new Label();
			this.DataBadania = new DateTimePicker();
			label.Text = "Data badania:";
			label.AutoSize = true;
			this.DataBadania.Format = DateTimePickerFormat.Short;
			this.AutoSize = true;
			this.Controls.Add(label);
			this.Controls.Add(this.DataBadania);
		}
	}
}
