// Stand-in replacement for the third-party GlacialList list control (GlacialComponents.Controls).
// It has only the members TalveVel's FormDoorConfig calls, written from those calls; it shows its
// columns and items through a hosted ListView in Details view. Settings with no ListView
// counterpart are kept as plain properties and have no visible effect.
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls
{
	/// <summary>
	/// The control and its Columns and Items collections share one hosted ListView. Columns added
	/// through AddRange become that ListView's headers, and Items.Add creates its ListViewItems.
	/// Each GLItem, GLSubItem and indexer result is a new wrapper over the ListView's own item or
	/// subitem, so setting a subitem's Text changes the shown cell at once. A column's
	/// TextAlignment is reduced to the header's left, center or right by its horizontal part only.
	/// </summary>
	public enum GLActivatedEmbeddedTypes { None }
	public enum GLControlStyles { Normal }
	public enum GLGridLines { gridBoth }
	public enum GLGridLineStyles { gridNone }
	public enum GLGridTypes { gridAlways }
	public enum SortTypes { InsertionSort }

	public class GlacialList : UserControl
	{
		private readonly ListView m_List = new ListView();
		private GLGridLines m_GridLines;
		private ImageList m_ImageList;

		public GlacialList()
		{
			m_List.View = View.Details;
			m_List.Dock = DockStyle.Fill;
			m_List.HideSelection = false;
			m_List.BackColor = BackColor;
			Controls.Add(m_List);
			Columns = new GLColumnCollection(m_List);
			Items = new GLItemCollection(m_List);
		}

		public GLColumnCollection Columns { get; }
		public GLItemCollection Items { get; }

		public bool AllowMultiselect { get => m_List.MultiSelect; set => m_List.MultiSelect = value; }
		public bool FullRowSelect { get => m_List.FullRowSelect; set => m_List.FullRowSelect = value; }
		public bool HeaderVisible
		{
			get => m_List.HeaderStyle != ColumnHeaderStyle.None;
			set => m_List.HeaderStyle = value ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None;
		}
		public bool ShowBorder
		{
			get => m_List.BorderStyle != BorderStyle.None;
			set => m_List.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None;
		}
		public GLGridLines GridLines
		{
			get => m_GridLines;
			set { m_GridLines = value; m_List.GridLines = value == GLGridLines.gridBoth; }
		}
		public ImageList ImageList
		{
			get => m_ImageList;
			set { m_ImageList = value; m_List.SmallImageList = value; }
		}

		// Kept only; the hosted ListView has no matching setting.
		public bool AllowColumnResize { get; set; } = true;
		public Color AlternateBackground { get; set; }
		public bool AlternatingColors { get; set; }
		public bool AutoHeight { get; set; }
		public bool BackgroundStretchToFit { get; set; }
		public GLControlStyles ControlStyle { get; set; }
		public Color GridColor { get; set; }
		public GLGridLineStyles GridLineStyle { get; set; }
		public GLGridTypes GridTypes { get; set; }
		public int HeaderHeight { get; set; }
		public bool HeaderWordWrap { get; set; }
		public bool HotColumnTracking { get; set; }
		public bool HotItemTracking { get; set; }
		public Color HotTrackingColor { get; set; }
		public bool HoverEvents { get; set; }
		public int HoverTime { get; set; }
		public int ItemHeight { get; set; }
		public bool ItemWordWrap { get; set; }
		public bool Selectable { get; set; } = true;
		public Color SelectedTextColor { get; set; }
		public Color SelectionColor { get; set; }
		public bool ShowFocusRect { get; set; }
		public SortTypes SortType { get; set; }
		public Color SuperFlatHeaderColor { get; set; }

		protected override void OnBackColorChanged(System.EventArgs e)
		{
			base.OnBackColorChanged(e);
			m_List.BackColor = BackColor;
		}
	}

	public class GLColumn
	{
		internal readonly ColumnHeader Header = new ColumnHeader();
		private ContentAlignment m_Align = ContentAlignment.MiddleLeft;

		public GLActivatedEmbeddedTypes ActivatedEmbeddedType { get; set; }
		public bool CheckBoxes { get; set; }
		public bool DateTimeSort { get; set; }
		public bool NumericSort { get; set; }
		public int ImageIndex { get => Header.ImageIndex; set => Header.ImageIndex = value; }
		public string Name { get => Header.Name; set => Header.Name = value; }
		public string Text { get => Header.Text; set => Header.Text = value; }
		public int Width { get => Header.Width; set => Header.Width = value; }
		public ContentAlignment TextAlignment
		{
			get => m_Align;
			set
			{
				m_Align = value;
				const ContentAlignment right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
				const ContentAlignment center = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
				Header.TextAlign = (value & right) != 0 ? HorizontalAlignment.Right
					: (value & center) != 0 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
			}
		}
	}

	public class GLColumnCollection
	{
		private readonly ListView m_List;
		internal GLColumnCollection(ListView list) { m_List = list; }

		public void AddRange(GLColumn[] columns)
		{
			foreach (GLColumn c in columns)
				m_List.Columns.Add(c.Header);
		}
	}

	public class GLItemCollection
	{
		private readonly ListView m_List;
		internal GLItemCollection(ListView list) { m_List = list; }

		public void Clear() { m_List.Items.Clear(); }

		// The new item starts with one (empty) subitem per column; the first holds text.
		public GLItem Add(string text)
		{
			var lvi = new ListViewItem(text);
			for (int i = 1; i < m_List.Columns.Count; i++)
				lvi.SubItems.Add(string.Empty);
			m_List.Items.Add(lvi);
			return new GLItem(lvi);
		}
	}

	public class GLItem
	{
		internal GLItem(ListViewItem lvi) { SubItems = new GLSubItemCollection(lvi); }
		public GLSubItemCollection SubItems { get; }
	}

	public class GLSubItemCollection
	{
		private readonly ListViewItem m_Item;
		internal GLSubItemCollection(ListViewItem lvi) { m_Item = lvi; }

		// Reaching past the last subitem adds empty ones up to the index asked for.
		public GLSubItem this[int index]
		{
			get
			{
				while (m_Item.SubItems.Count <= index)
					m_Item.SubItems.Add(string.Empty);
				return new GLSubItem(m_Item.SubItems[index]);
			}
		}
	}

	public class GLSubItem
	{
		private readonly ListViewItem.ListViewSubItem m_Sub;
		internal GLSubItem(ListViewItem.ListViewSubItem sub) { m_Sub = sub; }
		public string Text { get => m_Sub.Text; set => m_Sub.Text = value; }
	}
}
