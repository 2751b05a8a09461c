// Stand-in for the BrightIdeasSoftware ObjectListView library, which no registry serves: a ListView in virtual
// mode that shows a list of objects, one row each, a cell per column read from the object's property named by
// the column's AspectName. Only the members that CALVIFEN's designer code and handlers use are here.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware;

public class OLVColumn : ColumnHeader
{
	public string AspectName { get; set; }
	public string HeaderImageKey { get; set; }
	public string ImageAspectName { get; set; }
	public int MaximumWidth { get; set; }
	public string ToolTipText { get; set; }
	public bool FillsFreeSpace { get; set; }

	public string GetStringValue(object rowObject)
	{
		object value = string.IsNullOrEmpty(AspectName) ? null : rowObject.GetType().GetProperty(AspectName)?.GetValue(rowObject, null);
		return value?.ToString() ?? "";
	}
}

public class ObjectListView : ListView, ISupportInitialize
{
	public enum ColumnSelectBehaviour { Submenu }

	private List<object> objects = new List<object>();

	public ObjectListView()
	{
		RetrieveVirtualItem += (sender, e) =>
		{
			object rowObject = objects[e.ItemIndex];
			e.Item = new ListViewItem(((OLVColumn)Columns[0]).GetStringValue(rowObject));
			for (int i = 1; i < Columns.Count; i++)
				e.Item.SubItems.Add(((OLVColumn)Columns[i]).GetStringValue(rowObject));
		};
	}

	public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
	public Color AlternateRowBackColor { get; set; }
	public bool CellEditTabChangesRows { get; set; }
	public bool CellEditUseWholeCell { get; set; }
	public bool HeaderWordWrap { get; set; }
	public bool IncludeColumnHeadersInCopy { get; set; }
	public int RowHeight { get; set; }
	public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
	public bool ShowImagesOnSubItems { get; set; }
	public bool UseSubItemCheckBoxes { get; set; }

	public object SelectedObject => SelectedIndices.Count == 1 ? objects[SelectedIndices[0]] : null;

	public void SetObjects(IEnumerable collection)
	{
		SelectedIndices.Clear();
		objects = collection == null ? new List<object>() : new List<object>(collection.Cast<object>());
		VirtualListSize = objects.Count;
		Invalidate();
	}

	void ISupportInitialize.BeginInit() { }

	void ISupportInitialize.EndInit() { }
}

public class FastObjectListView : ObjectListView
{
}
