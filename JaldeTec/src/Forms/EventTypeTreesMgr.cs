/*
 * Keeps two check-box TreeViews, one for incomes and one for expenses, in step with a
 * CFEventFilter. Each tree's first root node holds one child per event type, keyed and labelled by
 * the type's name, with the type object in Tag. Assigning Filter rebuilds both trees and
 * subscribes to the filter's event type list. Adds, deletes, moves and renames then patch nodes in
 * place, while a general change rebuilds both trees. Check changes flow back through
 * Tree_AfterCheck, which edits the filter via the ICATCEditor. Each tree must already contain a
 * root node at index 0.
 */
using CashFlowPlanner;
using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using CashFlowPlanner.Utils;
using System.Windows.Forms;


namespace JaldeTec.Forms
{
	public class EventTypeTreesMgr
	{
		CFEventFilter m_Filter;
		TreeView IncomesTree;
		TreeView ExpensesTree;
        ICATCEditor m_CyridorEditor;

        public EventTypeTreesMgr(TreeView i_incomesTree, TreeView i_expensesTree, ICATCEditor cyridorEditor)
        {
            m_CyridorEditor = cyridorEditor;
			IncomesTree = i_incomesTree;
			ExpensesTree = i_expensesTree;
		}

		public CFEventFilter Filter
		{
			get {return m_Filter;}
			set
			{
				// Reassigning the same filter returns early, so the list handlers are not
				// subscribed a second time.
				if (m_Filter == value)
					return;
				if (m_Filter != null)
					uninitTrees();
				m_Filter = value;
				initTrees();
			}
		}

		void initTrees()
		{
			initTree(CFDirection.Income);
			initTree(CFDirection.Expense);
			m_Filter.EventTypeList.OnAddEventType += EventTypeList_OnAddEventType;
			m_Filter.EventTypeList.OnDeleteEventType += EventTypeList_OnDeleteEventType;
			m_Filter.EventTypeList.OnMoveEventType += EventTypeList_OnMoveEventType;
			m_Filter.EventTypeList.OnChange += EventTypeList_OnChange;
		}

		void EventTypeList_OnChange()
		{
			initTree(CFDirection.Income);
			initTree(CFDirection.Expense);
		}

		void uninitTrees()
		{
			m_Filter.EventTypeList.OnAddEventType -= EventTypeList_OnAddEventType;
			m_Filter.EventTypeList.OnDeleteEventType -= EventTypeList_OnDeleteEventType;
			m_Filter.EventTypeList.OnMoveEventType -= EventTypeList_OnMoveEventType;
			m_Filter.EventTypeList.OnChange -= EventTypeList_OnChange;
		}

		TreeView getTree(CFDirection i_dir)
		{
			if (i_dir == CFDirection.Income)
				return IncomesTree;
			return ExpensesTree;
		}
		
 		void EventTypeList_OnAddEventType(CFDirection i_dir, CFEventType i_etype)
		{
			// The new node copies the root's check state, so a direction that is ticked stays
			// fully ticked.
			TreeNode r = getTree(i_dir).Nodes[0];
			addEventTypeNode(r, i_etype).Checked = r.Checked;
		}
		
		void EventTypeList_OnDeleteEventType(CFDirection i_dir, CFEventType i_etype)
		{
			TreeNode r = getTree(i_dir).Nodes[0];
			// The node is removed only if it holds this same object, so a different type with the
			// same name is left alone.
			if (r.Nodes.ContainsKey(i_etype.Name) && (CFEventType)r.Nodes[i_etype.Name].Tag == i_etype)
				r.Nodes.RemoveByKey(i_etype.Name);
		}

		void EventTypeList_OnMoveEventType(CFDirection i_dir, int i_oldIndex, int i_newIndex)
		{
			TreeNode r = getTree(i_dir).Nodes[0];
			// This relies on child order matching list order. For example, moving 0 to 2 removes
			// the first node, then inserts it at index 2 of the shortened collection.
			TreeNode n = r.Nodes[i_oldIndex];
			r.Nodes.RemoveAt(i_oldIndex);
			r.Nodes.Insert(i_newIndex, n);
		}
		
		string rootName(CFDirection i_dir)
		{
			if (i_dir == CFDirection.Income)
				return Res.Str(CultResources.STR_Incomes);
			return Res.Str(CultResources.STR_Expenses);
		}
		
		void initTree(CFDirection i_dir)
		{
			TreeView tree = getTree(i_dir);
			TreeNode r = tree.Nodes[0];
			tree.BeginUpdate();
			r.Nodes.Clear();
			r.Name = rootName(i_dir);
			r.Text = rootName(i_dir);
			r.ToolTipText = rootName(i_dir);
			foreach (CFEventType etype in m_Filter.EventTypeList.EventTypes(i_dir))
				addEventTypeNode(r, etype);
			tree.ExpandAll();
			tree.EndUpdate();
			// The root is checked only after its children exist, then updateTypesTree ticks the
			// children that are selected.
			r.Checked = m_Filter.GetInclude(i_dir);
			updateTypesTree(i_dir);
		}

		TreeNode addEventTypeNode(TreeNode root, CFEventType etype)
		{
			TreeNode n = root.Nodes.Add(etype.Name, etype.Name);
			n.ToolTipText = etype.Name;
			n.Tag = etype;
			// Unsubscribed first, as every rebuild adds the node again.
			etype.EventTypeChanged -= etype_EventTypeChanged;
			etype.EventTypeChanged += etype_EventTypeChanged;
			return n;
		}

		void etype_EventTypeChanged(string i_oldName, CFEventType i_etype)
		{
			TreeNode n = null;
			// A rename does not carry a direction, so the expenses root is searched first, then
			// the incomes root, by old name and same object.
			TreeNode r = ExpensesTree.Nodes[0];
			if (r.Nodes.ContainsKey(i_oldName) && (CFEventType)r.Nodes[i_oldName].Tag == i_etype)
				n = r.Nodes[i_oldName];
			else
			{
				r = IncomesTree.Nodes[0];
				if (r.Nodes.ContainsKey(i_oldName) && (CFEventType)r.Nodes[i_oldName].Tag == i_etype)
					n = r.Nodes[i_oldName];
			}
			if (n != null)
			{
				int idx = r.Nodes.IndexOf(n);
				// The node is removed and reinserted at its old index so it keeps its position
				// under the new name.
				r.Nodes.Remove(n);
				n.Name = i_etype.Name;
				n.Text = i_etype.Name;
				r.Nodes.Insert(idx, n);
			}			
		}
		
		void updateTypesTree(CFDirection i_dir)
		{
			TreeNode r = getTree(i_dir).Nodes[0];
			// With the root ticked, only the children named in the selection are ticked and the
			// rest are left as they are. With it unticked, every child is cleared.
			if (r.Checked)
			{
				foreach (string name in m_Filter.SelEventTypes(i_dir).Keys)
				{
					if (r.Nodes.ContainsKey(name))
						r.Nodes[name].Checked = true;
				}
			}
			else
			{
				foreach (TreeNode n in r.Nodes)
					n.Checked = false;
			}
		}

		public void Tree_AfterCheck(CFDirection i_dir, TreeViewEventArgs e)
		{
			TreeView tw = getTree(i_dir);
			TreeNode n = e.Node;
			TreeNode r = tw.Nodes[0];
			if (n == r)
			{
				// Ticking the root with nothing selected first adds every type, so an included
				// direction never starts empty.
				if (r.Checked && m_Filter.SelEventTypes(i_dir).Count == 0)
					m_CyridorEditor.FilterAddAllEventTypes(m_Filter, i_dir);
				m_CyridorEditor.FilterSetInclude(m_Filter, i_dir, r.Checked);
				if (!r.Checked)
					m_Filter.SelEventTypes(i_dir).Clear();
				updateTypesTree(i_dir);
			}
			else
			{
				// Ticking a child adds its type and ticks the root too. Unticking removes the type
				// by node text and leaves the root checked.
				if (n.Checked)
				{
					m_CyridorEditor.FilterAddEventType(m_Filter, i_dir, (CFEventType) n.Tag);
					if (!r.Checked)
						r.Checked = true;
				}
				else
					m_CyridorEditor.FilterRemoveEventType(m_Filter, i_dir, n.Text);
			}
		}

	}
}
