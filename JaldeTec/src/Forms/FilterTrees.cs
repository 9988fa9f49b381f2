/*
 * A form holding three checked tree views for incomes, expenses and tags, whose panel DisplayOn
 * moves into another control. EventTypeTreesMgr drives the income and expense trees and TagTreeMgr
 * the tag tree. Setting Filter hands the filter to both managers under m_InitingForm, so any
 * AfterCheck raised while they load is ignored. Later user checks go to the matching manager, with
 * the income or expense direction, and any attempt to collapse a tree is cancelled.
 */
using System.Windows.Forms;


using CashFlowPlanner.Model;
using CashFlowPlanner.Undo;
using JaldeTec.Controls;

namespace JaldeTec.Forms
{
  public partial class FilterTrees : Form
  {
    #region private fields
    private CFEventFilter m_Filter;

    private EventTypeTreesMgr m_treesMgr;

    private TagTreeMgr m_tagsTreeMgr;

    ICATCEditor m_CyridorEditor;
    bool        m_InitingForm;
    #endregion

    #region ctors
    public FilterTrees(ICATCEditor cyridorEditor)
    {
      InitializeComponent();

      m_CyridorEditor = cyridorEditor;
      m_treesMgr = new EventTypeTreesMgr(IncomesTree, ExpensesTree, m_CyridorEditor);
      m_tagsTreeMgr = new TagTreeMgr(TagsTree);
    } 
    #endregion

    public void DisplayOn(Control i_ParentControl) { panel1.Parent = i_ParentControl; }

    public CFEventFilter Filter
    {
      get { return m_Filter; }
      set
      {
        // Reference check: the same filter does not reload the trees.
        if (m_Filter == value)
          return;

        m_Filter = value;
        init();
      }
    }

    private void init()
    {
      m_InitingForm = true;
      try
      {
        m_treesMgr.Filter = Filter;

        m_tagsTreeMgr.Filter = Filter;
      }
      finally
      {
        m_InitingForm = false;
      }
    }


    private void IncomesTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (m_InitingForm)
        return;

      m_treesMgr.Tree_AfterCheck(CFDirection.Income, e);
    }

    private void ExpensesTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (m_InitingForm)
        return;

      m_treesMgr.Tree_AfterCheck(CFDirection.Expense, e);
    }

    private void TagTree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (m_InitingForm)
        return;

      m_tagsTreeMgr.Tree_AfterCheck(e);
    }

    private void IncExpTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      // Cancelling every collapse keeps all nodes expanded; the designer also hides the plus/minus
      // buttons.
      e.Cancel = true;
    }
  }
}
