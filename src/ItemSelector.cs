using System;
using System.Windows.Forms;

namespace Lormebex.Common
{
	/// <summary>
	/// Walks a DataList of modules on one page: "&lt;" and "&gt;" move between items, "+" adds one,
	/// "-" removes the current one; selectors joined through NextSelector move together.
	/// </summary>
	public class ItemSelector : UserControl
	{
		public ItemSelector NextSelector;

		private Button PoprzedniButton;
		private Button NastepnyButton;
		private Button PlusButton;
		private Button MinusButton;
		private Label NumerLabel;
		private FlowLayoutPanel panel;

		private Control page;
		private Type moduleType;
		private AbstractDataModule parent;
		private DataList list;
		private int current;

		public ItemSelector()
		{
			this.panel = new FlowLayoutPanel();
			this.PoprzedniButton = new Button();
			this.NastepnyButton = new Button();
			this.PlusButton = new Button();
			this.MinusButton = new Button();
			this.NumerLabel = new Label();
			this.PoprzedniButton.Text = "<";
			this.PoprzedniButton.Click += new EventHandler(PoprzedniButton_Click);
			this.NastepnyButton.Text = ">";
			this.NastepnyButton.Click += new EventHandler(NastepnyButton_Click);
			this.PlusButton.Text = "+";
			this.PlusButton.Click += new EventHandler(PlusButton_Click);
			this.MinusButton.Text = "-";
			this.MinusButton.Click += new EventHandler(MinusButton_Click);
			foreach (Button b in new Button[] { PoprzedniButton, NastepnyButton, PlusButton, MinusButton })
				b.Width = 24;
			this.NumerLabel.AutoSize = true;
			this.NumerLabel.Anchor = AnchorStyles.Left;
			this.panel.AutoSize = true;
			this.panel.Controls.AddRange(new Control[] { PoprzedniButton, NumerLabel, NastepnyButton, PlusButton, MinusButton });
			this.Size = new System.Drawing.Size(170, 32);
			this.Controls.Add(this.panel);
		}

		public void Connect(Control page, Type moduleType, AbstractDataModule parent, DataList list)
		{
			this.page = page;
			this.moduleType = moduleType;
			this.parent = parent;
			this.list = list;
			if (list.Count == 0) list.Add(NewItem());
			current = 0;
			CurrentItem = 1;
		}

		public int MaxItems
		{
			get { return list == null ? 0 : list.Count; }
		}

		/// <summary>
		/// The item shown, from 1; a change stores the page into the item it leaves and shows the new one.
		/// </summary>
		public int CurrentItem
		{
			get { return current; }
			set
			{
				if (list == null || value < 1 || value > list.Count) return;
				if (current >= 1 && current <= list.Count) GetData();
				current = value;
				((AbstractDataModule)list[current - 1]).SetData(page);
				NumerLabel.Text = current + "/" + list.Count;
				if (NextSelector != null && NextSelector.CurrentItem != value)
					NextSelector.CurrentItem = value;
			}
		}

		/// <summary>
		/// Stores the page into the current item.
		/// </summary>
		public void GetData()
		{
			((AbstractDataModule)list[current - 1]).GetData(page);
		}

		private AbstractDataModule NewItem()
		{
			AbstractDataModule item = (AbstractDataModule)Activator.CreateInstance(moduleType);
			item.Parent = parent;
			item.Initialize();
			return item;
		}

		private void PoprzedniButton_Click(object sender, EventArgs e)
		{
			CurrentItem = current - 1;
		}

		private void NastepnyButton_Click(object sender, EventArgs e)
		{
			CurrentItem = current + 1;
		}

		private void PlusButton_Click(object sender, EventArgs e)
		{
			list.Add(NewItem());
			CurrentItem = list.Count;
		}

		public void MinusButton_Click(object sender, EventArgs e)
		{
			if (list.Count <= 1) return;
			list.RemoveAt(current - 1);
			int item = Math.Min(current, list.Count);
			// The pages of the ring show the removed item: none of them may store it.
			ItemSelector s = this;
			do
			{
				s.current = 0;
				s = s.NextSelector;
			} while (s != null && s != this);
			CurrentItem = item;
		}
	}
}
