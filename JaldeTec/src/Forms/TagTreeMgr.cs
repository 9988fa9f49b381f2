/*
 * Keeps a TreeView of tags in step with a CFEventFilter's tag selection. Assigning Filter rebuilds
 * the children of the tree's first root node: a no-tag node first, then one node per tag in list
 * order. It then sets check marks from the filter and subscribes to the tag list's events, so
 * later additions, removals and moves update nodes in place. Tree_AfterCheck carries the user's
 * check changes back into the filter. The tree must already hold a root node before Filter is set.
 */
using System.Windows.Forms;

using CashFlowPlanner.Model;
using CashFlowPlanner.Utils;

namespace JaldeTec.Forms
{
	public class TagTreeMgr
	{
		private CFEventFilter m_Filter;
		private TreeView m_TagsTree;
		
		public TagTreeMgr(TreeView i_tagsTree)
		{
			m_TagsTree = i_tagsTree;
		}
		


		public CFEventFilter Filter
		{
			get { return m_Filter; }
			set 
			{ 
				// Assigning the same filter again does nothing, so its handlers are not subscribed
				// twice.
				if (m_Filter == value)
					return;

				// Handlers are detached from the old tag list first, so its events no longer touch
				// this tree.
				if (m_Filter != null)
					uninitTree();

				m_Filter = value;
				
				initTree();
			}
		}




		private void initTree()
		{
			TreeView tree = m_TagsTree;
			TreeNode rootNode = tree.Nodes[0];
			
			tree.BeginUpdate();
			
			rootNode.Nodes.Clear();
			rootNode.Name = TagFilter.StrAllTags;
			rootNode.Text = TagFilter.StrAllTags;
			rootNode.ToolTipText = TagFilter.StrAllTags;

			// The no-tag node sits at child index 0, which is why move indexes are shifted by 1.
			addTagNode(TagFilter.StrNoTag);

			foreach (TagObject to in m_Filter.Tags.AllTags.TagObjectList)
				addTagNode(to.ToString());

			tree.ExpandAll();
			tree.EndUpdate();

			updateTreeChecks();

			// A rebuild triggered by OnChange unsubscribes first, so each handler stays subscribed
			// once.
			m_Filter.Tags.AllTags.OnAddTag += AllTags_OnAddTag;
			m_Filter.Tags.AllTags.OnRemoveTag += AllTags_OnRemoveTag;
			m_Filter.Tags.AllTags.OnMoveTag += AllTags_OnMoveTag;

			m_Filter.Tags.AllTags.OnChange += AllTags_OnChange;
		}

		private void AllTags_OnChange()
		{
			uninitTree();
			initTree();
		}

		private TreeNode addTagNode(string tag)
		{
			// The tag is used as both key and text, which is how RemoveByKey and Nodes[tag] find
			// the node later.
			TreeNode node = m_TagsTree.Nodes[0].Nodes.Add(tag, tag);
			node.ToolTipText = tag;
			return node;
		}
		
		private void uninitTree()
		{
			m_Filter.Tags.AllTags.OnAddTag -= AllTags_OnAddTag;
			m_Filter.Tags.AllTags.OnRemoveTag -= AllTags_OnRemoveTag;
			m_Filter.Tags.AllTags.OnMoveTag -= AllTags_OnMoveTag;

			m_Filter.Tags.AllTags.OnChange -= AllTags_OnChange;
		}

		private void AllTags_OnAddTag(string tag)
		{
			// A newly added tag appears checked.
			addTagNode(tag).Checked = true;
		}


		private void AllTags_OnRemoveTag(string tag)
		{
			TreeNode rootNode = m_TagsTree.Nodes[0];
			// A removal for a tag that has no node is ignored.
			if (rootNode.Nodes.ContainsKey(tag))
				rootNode.Nodes.RemoveByKey(tag);
		}


		/// <summary>
		/// The indexes are positions in the tag list, and +1 skips the no-tag node. Example: with
		/// children [NoTag, A, B, C], moving from 0 to 2 removes A at 1 and inserts it at 3, giving
		/// [NoTag, B, C, A].
		/// </summary>
		private void AllTags_OnMoveTag(int i_oldIndex, int i_newIndex)
		{
			TreeNode rootNode = m_TagsTree.Nodes[0];
			TreeNode node = rootNode.Nodes[i_oldIndex + 1];
			rootNode.Nodes.RemoveAt(i_oldIndex + 1);
			rootNode.Nodes.Insert(i_newIndex + 1, node);
		}


		private void updateTreeChecks()
		{
			TreeNode rootNode = m_TagsTree.Nodes[0];

			// The root's check shows HasFullTags and the no-tag node's check shows HasEmptyTag;
			// each tag node shows whether the filter contains that tag.
			checkNode(rootNode, m_Filter.Tags.HasFullTags);
			checkNode(rootNode.Nodes[TagFilter.StrNoTag], m_Filter.Tags.HasEmptyTag);

			foreach (TagObject to in m_Filter.Tags.AllTags.TagObjectList)
			{
				string tag = to.ToString();
				checkNode(rootNode.Nodes[tag], m_Filter.Tags.ContainsTag(tag));
			}
		}


		private void checkNode(TreeNode node, bool value)
		{
			// Writing only when the value differs leaves nodes that are already correct untouched
			// during a refresh.
			if (node.Checked != value)
				node.Checked = value;
		}




		/// <summary>
		/// Toggling the root sets HasFullTags and then re-syncs every child. Toggling any child
		/// adds or removes its Name; for the no-tag node that name is TagFilter.StrNoTag.
		/// </summary>
		public void Tree_AfterCheck(TreeViewEventArgs e)
		{
			TreeView tree = m_TagsTree;
			TreeNode node = e.Node;
            TreeNode rootNode = tree.Nodes[0];

            if (node == rootNode)
            {
                m_Filter.Tags.HasFullTags = rootNode.Checked;
                updateTreeChecks();
                return;
            }

            if (node.Checked)
                m_Filter.Tags.AddTag(node.Name);
            else
                m_Filter.Tags.RemoveTag(node.Name);

            // Adding or removing one tag can change whether the filter holds all tags, so the
            // root's check is recomputed.
            checkNode(rootNode, m_Filter.Tags.HasFullTags);
		}
	}
}
