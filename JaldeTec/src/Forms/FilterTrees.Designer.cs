using JaldeTec.Controls;

namespace JaldeTec.Forms
{
  partial class FilterTrees
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("+Incomes");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("+Expenses");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("+All Tags");
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.IncomesTree = new JaldeTec.Controls.CheckedTreeView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ExpensesTree = new JaldeTec.Controls.CheckedTreeView();
            this.TagsTree = new JaldeTec.Controls.CheckedTreeView();
            this.panel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(524, 150);
            this.panel1.TabIndex = 0;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(300, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.IncomesTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(524, 150);
            this.splitContainer1.SplitterDistance = 172;
            this.splitContainer1.TabIndex = 13;
            this.splitContainer1.TabStop = false;
            // 
            // IncomesTree
            // 
            this.IncomesTree.CheckBoxes = true;
            this.IncomesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.IncomesTree.Location = new System.Drawing.Point(0, 0);
            this.IncomesTree.Name = "IncomesTree";
            treeNode4.Name = "Node0";
            treeNode4.Text = "+Incomes";
            this.IncomesTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode4});
            this.IncomesTree.ShowNodeToolTips = true;
            this.IncomesTree.ShowPlusMinus = false;
            this.IncomesTree.ShowRootLines = false;
            this.IncomesTree.Size = new System.Drawing.Size(172, 150);
            this.IncomesTree.TabIndex = 12;
            this.IncomesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.IncomesTree_AfterCheck);
            this.IncomesTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.IncExpTree_BeforeCollapse);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ExpensesTree);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.TagsTree);
            this.splitContainer2.Size = new System.Drawing.Size(348, 150);
            this.splitContainer2.SplitterDistance = 172;
            this.splitContainer2.TabIndex = 0;
            this.splitContainer2.TabStop = false;
            // 
            // ExpensesTree
            // 
            this.ExpensesTree.CheckBoxes = true;
            this.ExpensesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExpensesTree.Location = new System.Drawing.Point(0, 0);
            this.ExpensesTree.Name = "ExpensesTree";
            treeNode5.Name = "Node0";
            treeNode5.Text = "+Expenses";
            this.ExpensesTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5});
            this.ExpensesTree.ShowNodeToolTips = true;
            this.ExpensesTree.ShowPlusMinus = false;
            this.ExpensesTree.ShowRootLines = false;
            this.ExpensesTree.Size = new System.Drawing.Size(172, 150);
            this.ExpensesTree.TabIndex = 11;
            this.ExpensesTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.ExpensesTree_AfterCheck);
            this.ExpensesTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.IncExpTree_BeforeCollapse);
            // 
            // TagsTree
            // 
            this.TagsTree.CheckBoxes = true;
            this.TagsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TagsTree.Location = new System.Drawing.Point(0, 0);
            this.TagsTree.Name = "TagsTree";
            treeNode6.Name = "root";
            treeNode6.Text = "+All Tags";
            this.TagsTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode6});
            this.TagsTree.ShowNodeToolTips = true;
            this.TagsTree.ShowPlusMinus = false;
            this.TagsTree.ShowRootLines = false;
            this.TagsTree.Size = new System.Drawing.Size(172, 150);
            this.TagsTree.TabIndex = 11;
            this.TagsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TagTree_AfterCheck);
            this.TagsTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.IncExpTree_BeforeCollapse);
            // 
            // FilterTrees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 150);
            this.Controls.Add(this.panel1);
            this.Name = "FilterTrees";
            this.Text = "FilterTrees";
            this.panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private CheckedTreeView ExpensesTree;
    private CheckedTreeView TagsTree;
    private CheckedTreeView IncomesTree;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.SplitContainer splitContainer2;

  }
}
