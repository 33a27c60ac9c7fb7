/*
 * Runs the dialog that edits automatic-connection profiles and categories held in up to three ODBC
 * data sources, kept in a three-slot dsAdvance array (slot 0 default, 1 user, 2 project). On load,
 * every slot is filled through one shared set of table adapters that are re-pointed to each
 * connection string in turn, and a tree is built of source branches, profiles, categories and, in
 * the by-object view, rule nodes. Each branch stores its slot index in Tag, and
 * getCurrentDatabaseArrIdx reads it back for any selected node, so every command finds its data
 * set that way. Rename, new, copy, delete and import change only the in-memory tables and call
 * setChanged, which enables Apply and disables Use until updateData writes the writable slots
 * back. Export copies one profile or category into a separate database file, and OK, Cancel and
 * Use set the exit status, with OK also saving view, selection and layout settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AstSTEELAUTOMATIONLib;
using Autodesk.RenreDex.DotNetRoots.DatabaseAccess;
using DSCROOTSCOMLib;
using Autodesk.RenreDex.DotNetRoots;

namespace Autodesk.RenreDex.AutoConnectionConfig
{
  public partial class MainForm : Form
  {
    /// <summary>
    /// Category editor shown in the right pane when a category is selected in the by-database view;
    /// it shares Panel2 with listView1 and ctrlJointsDefaultSettings, and treeView1_AfterSelect
    /// keeps only one of the three visible.
    /// </summary>
    Category            ctrlCategory;
    /// <summary>
    /// Editor shown in the right pane for levels below the source branches in the by-object view.
    /// </summary>
    JointsDefaultSettings ctrlJointsDefaultSettings;
    /// <summary>
    /// Drawing path used to locate the project database; MainForm_Load, FillTreeView and the copy
    /// and import paths read it, so it has to be set through DwgFullPathName before the form loads.
    /// </summary>
    private string m_strDwgFullPathName   = "";
    
    /// <summary>
    /// Starts as cancel, so closing the window any other way reports cancel; OK sets eOk and Use
    /// sets eUseConfiguration.
    /// </summary>
    private ExitStatus m_ExitStatus       = Autodesk.RenreDex.AutoConnectionConfig.ExitStatus.eCancel;

    /// <summary>
    /// Three data sets indexed by slot: 0 default, 1 user, 2 project, matching
    /// getIndexFromDateSource. Every tree branch stores its slot in Tag, so every edit reaches its
    /// data set through that index.
    /// </summary>
    private dsAdvance[] dsAdvanceArray;
    /// <summary>
    /// Callback object supplied from outside through KernelEvents; OnUse calls it directly, so it
    /// has to be set before any Use command can run.
    /// </summary>
    private AstSTEELAUTOMATIONLib.AstDotNetExchangeUtilities m_KernelEvents = null;

    /// <summary>
    /// Set when loading the default source fails; FillTreeView then returns at once and builds no
    /// tree at all.
    /// </summary>
    private bool    m_bAstorRulesDatabaseCriticalError  = false;
    /// <summary>
    /// Set when loading the user source fails; FillTreeView then builds the user branch but does
    /// not add it to the tree.
    /// </summary>
    private bool    m_bAstorAddinDatabaseCriticalError  = false;
    /// <summary>
    /// Set when loading the project source fails; FillTreeView then leaves out the project branch.
    /// It stays false when the project source is skipped as invalid and never loaded.
    /// </summary>
    private bool    m_bAstorProjectDatabaseCriticalError= false;

    /// <summary>
    /// Localized texts filled once by Localize and used later for branch names, list headers and
    /// dialog titles.
    /// </summary>
    string strNodeAdvanceText;
    string strNodeUserText;
    string strNodeProjectText;
    string strListViewHeaderText;
    string strListViewHeaderCategoryText;
    string strListViewHeaderProfileText;
    string strRenameCategoryText;
    string strActionNewProfile;
    string strActionNewCategory;
    string strActionCopyProfile;
    string strActionCopyCategory;
    /// <summary>
    /// Filter string shared by the import and the export file dialog; when it is not a valid filter
    /// the dialogs fall back to a fixed .mdb filter.
    /// </summary>
    string strExportFilter;

    public MainForm()
    {
      // Has to run first: it creates the split container panels that the two editors are parented
      // to below, and the controls Localize writes to.
      InitializeComponent();

      // Uses the icon associated with the running assembly's file as the window icon.
      Icon = Icon.ExtractAssociatedIcon(Assembly.GetExecutingAssembly().Location);

      ctrlCategory = new Category();
      // Both editors are docked to fill Panel2 on top of listView1; treeView1_AfterSelect hides
      // all three and shows the one that fits the selection.
      ctrlCategory.Parent = splitContainer1.Panel2;
      ctrlCategory.Dock = DockStyle.Fill;

      ctrlJointsDefaultSettings = new JointsDefaultSettings();
      ctrlJointsDefaultSettings.Parent = splitContainer1.Panel2;
      ctrlJointsDefaultSettings.Dock = DockStyle.Fill;

      // Each slot records its own data source kind in m_dsn; the tables stay empty here and are
      // filled in MainForm_Load.
      dsAdvanceArray = new dsAdvance[3];
      for (int i = 0; i < 3; i++)
      {
        dsAdvanceArray[i] = new dsAdvance();
        dsAdvanceArray[i].m_dsn = getDataSourceFromIndex(i);
      }
      Localize();
    }

    /// <summary>
    /// Reads each visible caption from AstCrtlDb by localization key. Each toolbar button and its
    /// context menu item get the same string, so both show the same text and tooltip.
    /// </summary>
    private void Localize()
    {
      Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.DLG_TITLE);
      btnUse.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_USE);
      btnOK.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_OK);
      btnCancel.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_CANCEL);
      btnApply.Text = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_APPLY);

      string strProperties = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_PROPERTIES);
      propertiesStripButton.Text = strProperties;
      propertiesMenuItem.Text = strProperties;
      propertiesStripButton.ToolTipText = strProperties;
      propertiesMenuItem.ToolTipText = strProperties;

      // The Use toolbar button and menu item reuse the Use button's key.
      string strUse = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.BUTTON_USE);
      useStripButton.Text = strUse;
      useMenuItem.Text = strUse;
      useStripButton.ToolTipText = strUse;
      useMenuItem.ToolTipText = strUse;

      string strCopy = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_COPY);
      copyStripButton.Text = strCopy;
      copyMenuItem.Text = strCopy;
      copyStripButton.ToolTipText = strCopy;
      copyMenuItem.ToolTipText = strCopy;

      string strDelete = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_DELETE);
      deleteStripButton.Text = strDelete;
      deleteMenuItem.Text = strDelete;
      deleteStripButton.ToolTipText = strDelete;
      deleteMenuItem.ToolTipText = strDelete;

      string strImport = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_IMPORT);
      importStripButton.Text = strImport;
      importMenuItem.Text = strImport;
      importStripButton.ToolTipText = strImport;
      importMenuItem.ToolTipText = strImport;

      string strExport = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_EXPORT);
      exportStripButton.Text = strExport;
      exportMenuItem.Text = strExport;
      exportStripButton.ToolTipText = strExport;
      exportMenuItem.ToolTipText = strExport;

      string strHelp = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.MENU_HELP);
      helpStripButton.Text = strHelp;
      helpMenuItem.Text = strHelp;
      helpStripButton.ToolTipText = strHelp;
      helpMenuItem.ToolTipText = strHelp;

      // The two view toggles display images only, so these texts are seen as their tooltips.
      string strToolTipTextButton1 = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TOOLTIP_MENU_VIEW_BYDATABASE);
      toolStripButton1.Text = strToolTipTextButton1;
      toolStripButton1.ToolTipText = strToolTipTextButton1;

      string strToolTipTextButton2 = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TOOLTIP_MENU_VIEW_BYOBJECT);
      toolStripButton2.Text = strToolTipTextButton2;
      toolStripButton2.ToolTipText = strToolTipTextButton2;

      // The branch texts also become the branch node Names, so SelectNode matches saved paths in
      // the language that was active when they were saved.
      strNodeAdvanceText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TREE_VIEW_ADVANCE);
      strNodeUserText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TREE_VIEW_USER);
      strNodeProjectText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.TREE_VIEW_PROJECT);
      strListViewHeaderText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.LIST_VIEW_HEADER);
      strListViewHeaderCategoryText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.LIST_VIEW_HEADER_CATEGORY);
      strListViewHeaderProfileText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.LIST_VIEW_HEADER_PROFILE);
      strRenameCategoryText = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.ACTION_RENAME_CATEGORY);
      strActionNewProfile = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.ACTION_NEW_PROFILE);
      strActionNewCategory = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.ACTION_NEW_CATEGORY);
      strActionCopyProfile = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.ACTION_COPY_PASTE_PROFILE);
      strActionCopyCategory = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.ACTION_COPY_PASTE_CATEGORY);
      strExportFilter = AstCrtlDb.Instance.readGUI_PRP((int)LocalizationKeys.EXPORT_FILTER);
    }

    /// <summary>
    /// KernelEvents and DwgFullPathName are inputs for the form; ExitStatus holds the result set by
    /// OK, Cancel or Use.
    /// </summary>
    public AstDotNetExchangeUtilities KernelEvents { get => m_KernelEvents; set => m_KernelEvents = value; }
    public string DwgFullPathName { get => m_strDwgFullPathName; set => m_strDwgFullPathName = value; }
    public ExitStatus ExitStatus { get => m_ExitStatus; set => m_ExitStatus = value; }

    /// <summary>
    /// Loads all slots first, applies the saved view before building the tree because rule nodes
    /// exist only in the by-object view, then restores the saved selection, which needs the
    /// finished tree.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      fillDataSetArray();
      // CurrentView stores whether the by-database toggle (toolStripButton1) is checked; the
      // designer starts it checked, so the toggles are flipped only when the saved value differs.
      if (AppSettings.Default.CurrentView != toolStripButton1.Checked)
      {
        toolStripButton1.Checked = AppSettings.Default.CurrentView;
        toolStripButton2.Checked = !toolStripButton1.Checked;
      }
      FillTreeView();
      RestoreUserSettings();
      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Rebuilds the whole tree from the three data sets: root "[-]" at depth 0, one branch per
    /// source at depth 1 with its slot as Tag, profiles at depth 2 tagged with the profile key,
    /// categories at depth 3 tagged with the category key and, only in the by-object view, rule
    /// nodes at depth 4. Rows marked deleted are skipped, so pending deletions disappear before
    /// they are saved.
    /// </summary>
    private void FillTreeView()
    {
      if(m_bAstorRulesDatabaseCriticalError ) return;
      // BeginUpdate and EndUpdate suppress redrawing during the rebuild; the early return above
      // comes before BeginUpdate, so the two calls stay paired.
      treeView1.BeginUpdate();

      treeView1.Nodes.Clear();
      treeView1.SelectedNode = null;
      // The root gets image 0 and no Tag; getCurrentDatabaseArrIdx returns -1 for it without
      // reading the Tag.
      treeView1.Nodes.Add("[-]", "[-]", 0, 0);

      TreeNode baseAdvanceBranch = new TreeNode(strNodeAdvanceText);
      baseAdvanceBranch.Name = strNodeAdvanceText;
      baseAdvanceBranch.ImageIndex = 1;
      baseAdvanceBranch.SelectedImageIndex = 1;
      // Branch Tag is the slot index, 0 for this branch, read back by getCurrentDatabaseArrIdx for
      // every node below it.
      baseAdvanceBranch.Tag = getIndexFromDateSource(eDSN.eConnDefault);
      {
        if(dsAdvanceArray[0] != null && dsAdvanceArray[0].AutoConnectionProfiles != null)
        {
          foreach (dsAdvance.AutoConnectionProfilesRow row in dsAdvanceArray[0].AutoConnectionProfiles.Rows)
          {
            if (row.RowState == DataRowState.Deleted) continue;
            TreeNode profileNode = new TreeNode(row.RunName);
            // Name equals the shown text because TreeNodeCollection.Find in SelectNode searches by
            // Name while saved paths are built from Text.
            profileNode.Name = profileNode.Text;
            profileNode.ImageIndex = 2;
            profileNode.SelectedImageIndex = 2;
            // Profile nodes carry the profile key; the properties, copy, delete, export and Use
            // handlers cast this Tag back to int.
            profileNode.Tag = (int)row.Key;
            {
              if (dsAdvanceArray[0].AutoConnectionCategories != null)
              {
                foreach (dsAdvance.AutoConnectionCategoriesRow cat in dsAdvanceArray[0].AutoConnectionCategories.Rows)
                {
                  if (cat.RowState == DataRowState.Deleted) continue;
                  // Categories are placed under the profile their Profile column refers to; a
                  // profile without live categories gets no children.
                  if (cat.Profile != row.Key) continue;

                  TreeNode catNode = new TreeNode(cat.RunName);
                  catNode.Name = catNode.Text;
                  catNode.ImageIndex = 3;
                  catNode.SelectedImageIndex = 3;
                  catNode.Tag = cat.Key;

                  // Rule nodes are added only in the by-object view; in the by-database view
                  // categories are leaves and their rules are edited in ctrlCategory.
                  if (toolStripButton2.Checked)
                  {
                    if (dsAdvanceArray[0].AutoConnectionConfig != null)
                    {
                      foreach (dsAdvance.AutoConnectionConfigRow ruleRow in dsAdvanceArray[0].AutoConnectionConfig.Rows)
                      {
                        if (ruleRow.RowState == DataRowState.Deleted) continue;
                        if (ruleRow.Category != cat.Key) continue;
                        // A category can hold several configuration rows for the same rule; keying
                        // the child by RuleInternalName keeps one node per rule. Example: three
                        // rows naming one rule in category 5 yield a single rule node under it.
                        if (catNode.Nodes.ContainsKey(ruleRow.RuleInternalName)) continue;

                        // The shown text is the rule's run name from dbReaderUtility, while Name
                        // keeps the internal name that treeView1_AfterSelect hands to
                        // ctrlJointsDefaultSettings.
                        TreeNode ruleNode = new TreeNode(dbReaderUtility.getJointRunName(ruleRow.RuleInternalName));
                        ruleNode.Name = ruleRow.RuleInternalName;
                        ruleNode.ImageIndex = 4;
                        ruleNode.SelectedImageIndex = 4;
                        // Rule nodes carry the key of their category, not of a rule, so the editor
                        // receives the category key plus the rule name from Name.
                        ruleNode.Tag = cat.Key;

                        catNode.Nodes.Add(ruleNode);
                      }
                    }
                  }

                  profileNode.Nodes.Add(catNode);
                }
              }
              baseAdvanceBranch.Nodes.Add(profileNode);
            }
          }
        }
      }
      // The default branch is added even when it has no profiles.
      treeView1.Nodes[0].Nodes.Add(baseAdvanceBranch);

      {
        // Same layout as the default branch, built from slot 1.
        TreeNode userBranch = new TreeNode(strNodeUserText);
        userBranch.Name = strNodeUserText;
        userBranch.ImageIndex = 0;
        userBranch.SelectedImageIndex = 0;
        userBranch.Tag = getIndexFromDateSource(eDSN.eConnUser);
        {
          if (dsAdvanceArray[1] != null && dsAdvanceArray[1].AutoConnectionProfiles != null)
          {
            foreach (dsAdvance.AutoConnectionProfilesRow row in dsAdvanceArray[1].AutoConnectionProfiles.Rows)
            {
              if (row.RowState == DataRowState.Deleted) continue;
              TreeNode profileNode = new TreeNode(row.RunName);
              profileNode.Name = profileNode.Text;
              profileNode.ImageIndex = 2;
              profileNode.SelectedImageIndex = 2;
              profileNode.Tag = (int)row.Key;
              {
                if (dsAdvanceArray[1].AutoConnectionCategories != null)
                {
                  foreach (dsAdvance.AutoConnectionCategoriesRow cat in dsAdvanceArray[1].AutoConnectionCategories.Rows)
                  {
                    if (cat.RowState == DataRowState.Deleted) continue;
                    if (cat.Profile != row.Key) continue;

                    TreeNode catNode = new TreeNode(cat.RunName);
                    catNode.Name = catNode.Text;
                    catNode.ImageIndex = 3;
                    catNode.SelectedImageIndex = 3;
                    catNode.Tag = cat.Key;

                    if (toolStripButton2.Checked)
                    {
                      if (dsAdvanceArray[1].AutoConnectionConfig != null)
                      {
                        foreach (dsAdvance.AutoConnectionConfigRow ruleRow in dsAdvanceArray[1].AutoConnectionConfig.Rows)
                        {
                          if (ruleRow.RowState == DataRowState.Deleted) continue;
                          if (ruleRow.Category != cat.Key) continue;
                          if (catNode.Nodes.ContainsKey(ruleRow.RuleInternalName)) continue;

                          TreeNode ruleNode = new TreeNode(dbReaderUtility.getJointRunName(ruleRow.RuleInternalName));
                          ruleNode.Name = ruleRow.RuleInternalName;
                          ruleNode.ImageIndex = 4;
                          ruleNode.SelectedImageIndex = 4;
                          ruleNode.Tag = cat.Key;

                          catNode.Nodes.Add(ruleNode);
                        }
                      }
                    }

                    profileNode.Nodes.Add(catNode);
                  }
                }
                userBranch.Nodes.Add(profileNode);
              }
            }
          }
         
          // The user branch and its children are built either way; only the add to the tree
          // depends on the load having succeeded.
          if(!m_bAstorAddinDatabaseCriticalError) treeView1.Nodes[0].Nodes.Add(userBranch);
        }
      }

      // The project branch appears only when the drawing has a project database path and its load
      // did not fail. It can still be empty, because slot 2 holds no rows when the project source
      // was skipped as invalid.
      if (!m_bAstorProjectDatabaseCriticalError && DbTools.getProjectDatabasePath(DwgFullPathName) != null)
      {
        TreeNode projectBranch = new TreeNode(strNodeProjectText);
        projectBranch.Name = strNodeProjectText;
        projectBranch.ImageIndex = 0;
        projectBranch.SelectedImageIndex = 0;
        projectBranch.Tag = getIndexFromDateSource(eDSN.eConnProject);
        {
          if (dsAdvanceArray[2] != null && dsAdvanceArray[2].AutoConnectionProfiles != null)
          {
            foreach (dsAdvance.AutoConnectionProfilesRow row in dsAdvanceArray[2].AutoConnectionProfiles.Rows)
            {
              if (row.RowState == DataRowState.Deleted) continue;
              TreeNode profileNode = new TreeNode(row.RunName);
              profileNode.Name = profileNode.Text;
              profileNode.ImageIndex = 2;
              profileNode.SelectedImageIndex = 2;
              profileNode.Tag = (int)row.Key;
              {
                if (dsAdvanceArray[2].AutoConnectionCategories != null)
                {
                  foreach (dsAdvance.AutoConnectionCategoriesRow cat in dsAdvanceArray[2].AutoConnectionCategories.Rows)
                  {
                    if (cat.RowState == DataRowState.Deleted) continue;
                    if (cat.Profile != row.Key) continue;

                    TreeNode catNode = new TreeNode(cat.RunName);
                    catNode.Name = catNode.Text;
                    catNode.ImageIndex = 3;
                    catNode.SelectedImageIndex = 3;
                    catNode.Tag = cat.Key;

                    if (toolStripButton2.Checked)
                    {
                      if (dsAdvanceArray[2].AutoConnectionConfig != null)
                      {
                        foreach (dsAdvance.AutoConnectionConfigRow ruleRow in dsAdvanceArray[2].AutoConnectionConfig.Rows)
                        {
                          if (ruleRow.RowState == DataRowState.Deleted) continue;
                          if (ruleRow.Category != cat.Key) continue;
                          if (catNode.Nodes.ContainsKey(ruleRow.RuleInternalName)) continue;

                          TreeNode ruleNode = new TreeNode(dbReaderUtility.getJointRunName(ruleRow.RuleInternalName));
                          ruleNode.Name = ruleRow.RuleInternalName;
                          ruleNode.ImageIndex = 4;
                          ruleNode.SelectedImageIndex = 4;
                          ruleNode.Tag = cat.Key;

                          catNode.Nodes.Add(ruleNode);
                        }
                      }
                    }

                    profileNode.Nodes.Add(catNode);
                  }
                }
                projectBranch.Nodes.Add(profileNode);
              }
            }
          }
          treeView1.Nodes[0].Nodes.Add(projectBranch);
        }
      }
      treeView1.EndUpdate();
    }

    /// <summary>
    /// Refreshes command states, hides all three right-pane views and shows the one matching the
    /// selected node's level and the active view. Paths that need a data set show nothing when the
    /// slot index is -1.
    /// </summary>
    private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
    {
      TreeNode currSel = treeView1.SelectedNode;
      enableMenuItems();
      ctrlCategory.Hide();
      ctrlJointsDefaultSettings.Hide();
      listView1.Hide();
      // Slot of the source branch above the selection; -1 only for the root.
      int dbArrId = getCurrentDatabaseArrIdx(currSel);
      eTreeLevel treeLevel = (eTreeLevel)currSel.Level;

      if (toolStripButton1.Checked)
      {
        // By-database view: a category opens the category editor on its slot's data set with the
        // category key; any other level lists its children.
        if(treeLevel == eTreeLevel.kCategory)
        {
          if (dbArrId == -1) return;
          ctrlCategory.setData(ref dsAdvanceArray[dbArrId], (int)currSel.Tag);
          ctrlCategory.Show();
        }
        else
        {
          FillListView(currSel);
          listView1.Show();
        }
      }
      else
      {
        // By-object view: the level named kGeneral lists its children, every other level goes to
        // the joint default settings editor.
        if (treeLevel == eTreeLevel.kGeneral)
        {
          FillListView(currSel);
          listView1.Show();
          return;
        }

        if (dbArrId == -1) return;
        if (treeLevel == eTreeLevel.kConfiguration)
        {
          // For this level the rule's internal name from Name is passed along with the category
          // key from Tag.
          ctrlJointsDefaultSettings.setData(ref dsAdvanceArray[dbArrId], (int)currSel.Tag, treeLevel, currSel.Name);
        }
        else
        {
          ctrlJointsDefaultSettings.setData(ref dsAdvanceArray[dbArrId], (int)currSel.Tag, treeLevel);
        }
        ctrlJointsDefaultSettings.Show();
      }
    }

    /// <summary>
    /// Double-clicking a list row selects the tree node kept in its Tag, which raises AfterSelect
    /// and moves the right pane one level down.
    /// </summary>
    private void listView1_DoubleClick(object sender, EventArgs e)
    {
      ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
      if (items.Count == 0) return;
      if(items[0].Tag.GetType() == typeof(TreeNode))
      {
        treeView1.SelectedNode = (TreeNode)items[0].Tag;
      }
      treeView1.Focus();
    }

    /// <summary>
    /// Rebuilds listView1 as a details view of the given node's children. Levels kGeneral and
    /// kProfile get a second column showing each child's Tag, there the profile or category key;
    /// other levels show one column of names.
    /// </summary>
    private void FillListView(TreeNode selectedNode)
    {
      listView1.BeginUpdate();
      listView1.Clear();
      ColumnHeader columnFirst = new ColumnHeader();
      columnFirst.Text = strListViewHeaderText;
      columnFirst.TextAlign = HorizontalAlignment.Left;
      // Give columns reasonable widths.
      columnFirst.Width = listView1.Width - 10;
      // Specify list view details.
      listView1.View = View.Details;
      listView1.LabelEdit = false;
      listView1.AllowColumnReorder = false;
      listView1.CheckBoxes = false;
      listView1.Alignment = ListViewAlignment.Left;
      listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
      listView1.Columns.Add(columnFirst);

      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;
      ColumnHeader columnSecond;
      if (lvl == eTreeLevel.kGeneral || lvl == eTreeLevel.kProfile)
      {
        // With two columns each gets half of the width minus 10 pixels. Example: a 410-pixel list
        // gives one column of 400 or two columns of 200.
        columnFirst.Width = (listView1.Width - 10) / 2;
        columnSecond = new ColumnHeader();
        if (lvl == eTreeLevel.kGeneral) columnSecond.Text = strListViewHeaderProfileText;
        else columnSecond.Text = strListViewHeaderCategoryText;
        columnSecond.TextAlign = HorizontalAlignment.Left;
        // Give columns reasonable widths.
        columnSecond.Width = columnFirst.Width;
        listView1.Columns.Add(columnSecond);
      }

      // Items reuse the child node's image index, which works because listView1 and the tree share
      // treeImageList.
      foreach(TreeNode node in selectedNode.Nodes)
      {
        ListViewItem item = null;
        if (listView1.Columns.Count == 1)
          item = new ListViewItem(node.Text, node.ImageIndex);
        else
        {
          // The second cell is the Tag as text; for example a profile with key 12 shows "12".
          var row = new string[] { node.Text, node.Tag.ToString() };
          item = new ListViewItem(row, node.ImageIndex);
        }

        if (item != null)
        {
          // Keeping the node lets listView1_DoubleClick navigate back to it.
          item.Tag = node;
          // Shades every second row: for index 0, (0+1)%2 is 1 and the row stays plain; for index
          // 1, (1+1)%2 is 0 and the row turns beige.
          if (1 != (selectedNode.Nodes.IndexOf(node) + 1) % 2) item.BackColor = Color.Beige;
          listView1.Items.Add(item);
        }
      }
      listView1.EndUpdate();
    }

    /// <summary>
    /// The context menu opens only on a right click over the node that is already selected, so its
    /// commands, which all act on treeView1.SelectedNode, match the node under the cursor.
    /// </summary>
    private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      if (!e.Node.IsSelected) return;

      if (e.Button == MouseButtons.Right)
      {
        treeMenuStrip.Show(treeView1, e.Location);
      }
    }

    /// <summary>
    /// Hides the menu, then dispatches by item Name to the same handlers the toolbar buttons use;
    /// the names compared here are those given in InitializeComponent.
    /// </summary>
    private void treeMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      treeMenuStrip.Hide();
      switch (e.ClickedItem.Name)
      {
        case "propertiesMenuItem":
          {
            propertiesStripButton_Click(sender, e);
            break;
          }
        case "useMenuItem":
          {
            OnUse(sender, e);
            break;
          }
        case "newMenuItem":
          {
            newStripButton_Click(sender, e);
            break;
          }
        case "copyMenuItem":
          {
            copyStripButton_Click(sender, e);
            break;
          }
        case "deleteMenuItem":
          {
            deleteStripButton_Click(sender, e);
            break;
          }
        case "importMenuItem":
          {
            importStripButton_Click(sender, e);
            break;
          }
        case "exportMenuItem":
          {
            exportStripButton_Click(sender, e);
            break;
          }
        case "helpMenuItem":
          {
            helpStripButton_Click(sender, e);
            break;
          }
      }
    }

    /// <summary>
    /// Renames the selected profile or category in its slot's data set; other levels do nothing.
    /// The dialog gets every live name keyed by row key plus the selected key, and only an OK
    /// result with the row still found by key changes the row, the node text and the Apply state.
    /// </summary>
    private void propertiesStripButton_Click(object sender, EventArgs e)
    {
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;

      bool dataChanged = false;
      int dbId = getCurrentDatabaseArrIdx(selectedNode);
      if (dbId == -1) return;

      switch (lvl)
      {
        case eTreeLevel.kProfile:
          {
            dsAdvance.AutoConnectionProfilesDataTable profileDataTable = dsAdvanceArray[dbId].AutoConnectionProfiles;
            if (profileDataTable != null)
            {
              Dictionary<int, string> usedNames = new Dictionary<int, string>();
              foreach (dsAdvance.AutoConnectionProfilesRow row in profileDataTable.Rows)
              {
                // Deleted rows are skipped because reading fields of a deleted DataRow throws; the
                // keys come from the table's primary key, so Add sees no duplicates.
                if (row.RowState != DataRowState.Deleted)
                  usedNames.Add(row.Key, row.RunName);
              }

              RenameProfile dlgRenameProfile = new RenameProfile(usedNames, (int)selectedNode.Tag);

              if (dlgRenameProfile.ShowDialog() == DialogResult.OK)
              {
                // The row is found by the key kept in the node Tag; the dialog supplies only the
                // new name.
                dsAdvance.AutoConnectionProfilesRow editRow = profileDataTable.FindByKey((int)selectedNode.Tag);
                if (editRow != null)
                {
                  editRow.RunName = dlgRenameProfile.ProfileName;
                  selectedNode.Text = dlgRenameProfile.ProfileName;
                  dataChanged = true;
                }
              }
            }
            break;
          }
        case eTreeLevel.kCategory:
          {
            dsAdvance.AutoConnectionCategoriesDataTable categoryDataTable = dsAdvanceArray[dbId].AutoConnectionCategories;
            if (categoryDataTable != null)
            {
              Dictionary<int, string> usedNames = new Dictionary<int, string>();
              foreach (dsAdvance.AutoConnectionCategoriesRow row in categoryDataTable.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNames.Add(row.Key, row.RunName);
              }

              RenameProfile dlgRenameCategory = new RenameProfile(usedNames, (int)selectedNode.Tag);
              // The same rename dialog serves categories; only its title differs.
              dlgRenameCategory.Text = strRenameCategoryText;

              if (dlgRenameCategory.ShowDialog() == DialogResult.OK)
              {
                dsAdvance.AutoConnectionCategoriesRow editRow = categoryDataTable.FindByKey((int)selectedNode.Tag);
                if (editRow != null)
                {
                  editRow.RunName = dlgRenameCategory.ProfileName;
                  selectedNode.Text = dlgRenameCategory.ProfileName;
                  dataChanged = true;
                }
              }
            }
            break;
          }
      }

      if (dataChanged) 
        setChanged();
    }

    /// <summary>
    /// Adds a profile under a source branch or a category under a profile, with a name chosen in
    /// the rename dialog opened with key -1 and the table's next free key. The new row is mirrored
    /// in the tree and the list at once, so no rebuild is needed.
    /// </summary>
    private void newStripButton_Click(object sender, EventArgs e)
    {
      // Owner key written into new profile rows.
      string currODBCOwnerKey = dbReaderUtility.ODBCOwnerKey;
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      int arrIndex = getCurrentDatabaseArrIdx(selectedNode);
      if (arrIndex == -1) return;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;
      switch (lvl)
      {
        case eTreeLevel.kGeneral:
          {
            dsAdvance.AutoConnectionProfilesDataTable profileDataTable = dsAdvanceArray[arrIndex].AutoConnectionProfiles;
            if (profileDataTable != null)
            {
              Dictionary<int, string> usedNames = new Dictionary<int, string>();
              foreach (dsAdvance.AutoConnectionProfilesRow row in profileDataTable.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNames.Add(row.Key, row.RunName);
              }

              RenameProfile dlgNewProfile = new RenameProfile(usedNames, -1);
              dlgNewProfile.Text = strActionNewProfile;

              if (DialogResult.OK == dlgNewProfile.ShowDialog())
              {
                int newKey = -1;
                // getNextAvailableKey delivers the key through its out parameter, replacing the -1
                // start value.
                profileDataTable.getNextAvailableKey(out newKey);
                profileDataTable.AddAutoConnectionProfilesRow(newKey, dlgNewProfile.ProfileName, currODBCOwnerKey);
                TreeNode newNode = selectedNode.Nodes.Add(dlgNewProfile.ProfileName);
                newNode.Tag = newKey;
                newNode.ImageIndex = 2;
                newNode.SelectedImageIndex = newNode.ImageIndex;
                FillListView(selectedNode);
                setChanged();
              }
            }
            break;
          }
        case eTreeLevel.kProfile:
          {
            dsAdvance.AutoConnectionCategoriesDataTable categoryDataTable = dsAdvanceArray[arrIndex].AutoConnectionCategories;
            if (categoryDataTable != null)
            {
              Dictionary<int, string> usedNames = new Dictionary<int, string>();
              foreach (dsAdvance.AutoConnectionCategoriesRow row in categoryDataTable.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNames.Add(row.Key, row.RunName);
              }

              RenameProfile dlgNewCategory = new RenameProfile(usedNames, -1);
              dlgNewCategory.Text = strActionNewCategory;

              if (DialogResult.OK == dlgNewCategory.ShowDialog())
              {
                int newKey = -1;
                categoryDataTable.getNextAvailableKey(out newKey);
                // The parent profile node's Tag becomes the category's Profile reference, which
                // FillTreeView later uses to place the category.
                int parentKey = (int)selectedNode.Tag;
                categoryDataTable.AddAutoConnectionCategoriesRow(newKey, dlgNewCategory.ProfileName, 0, parentKey);
                TreeNode newNode = selectedNode.Nodes.Add(dlgNewCategory.ProfileName);
                newNode.Tag = newKey;
                newNode.ImageIndex = 3;
                newNode.SelectedImageIndex = newNode.ImageIndex;
                FillListView(selectedNode);
                setChanged();
              }
            }
            break;
          }
      }
    }

    /// <summary>
    /// Removes a profile from its slot's data set: DeepCopy collects what the profile depends on
    /// and deletes the parts no other entry uses, and only then is the profile row marked deleted.
    /// The rows stay in the table as deleted until updateData sends the deletions to the database.
    /// </summary>
    private void DeleteProfileAndUnusedDependencies(TreeNode curSel)
    {
      int profileId = (int)curSel.Tag;
      int dbArrId = getCurrentDatabaseArrIdx(curSel);
      if (dbArrId == -1) return;
      dsAdvance curData = dsAdvanceArray[dbArrId];
      dsAdvance.AutoConnectionProfilesRow curProfile = curData.AutoConnectionProfiles.FindByKey(profileId);
      // A profile already deleted or absent from the table leaves everything unchanged.
      if (curProfile == null) return;

      DeepCopy copy = new DeepCopy(ref curData);
      copy.loadProfileDepends(profileId, ref curData);
      copy.deleteProfileDependsNotUsedByOther(ref curData);
      curProfile.Delete();
    }

    /// <summary>
    /// Collects the category's dependencies and lets DeepCopy delete those no other entry uses; the
    /// caller removes the tree node.
    /// </summary>
    private void DeleteCategoryAndUnusedDependencies(TreeNode curSel)
    {
      int catId = (int)curSel.Tag;
      int dbArrId = getCurrentDatabaseArrIdx(curSel);
      if (dbArrId == -1) return;
      dsAdvance curData = dsAdvanceArray[dbArrId];
      DeepCopy copy = new DeepCopy(ref curData);
      copy.loadCategDepends(catId, ref curData);
      copy.deleteCategDependsNotUsedByOther(ref curData);
    }

    /// <summary>
    /// Copies a category and its dependencies from the selected node's slot into the destination
    /// slot under a new name, then adds matching tree nodes. A zero result from loadCategDepends
    /// means nothing is copied.
    /// </summary>
    private void DeepCopyCategory(TreeNode curSel, eDSN eDestination, string newCategoryName)
    {
      int catId = (int)curSel.Tag;
      int arrCurSrc = getCurrentDatabaseArrIdx(curSel);
      if (arrCurSrc == -1) return;
      int arrCurDst = getIndexFromDateSource(eDestination);

      dsAdvance curSrc = dsAdvanceArray[arrCurSrc];
      dsAdvance curDst = dsAdvanceArray[arrCurDst];

      DeepCopy copy = new DeepCopy(ref curSrc);
      int res = copy.loadCategDepends(catId, ref curSrc);
      if (res != 0)
      {
        int catIdNew = copy.writeCategDepends(ref curDst, newCategoryName);
        // writeCategDepends returns the new category key, used to read back the row and its
        // Profile reference.
        dsAdvance.AutoConnectionCategoriesRow categoryRow = dsAdvanceArray[arrCurDst].AutoConnectionCategories.FindByKey(catIdNew);
        bool appendedCorrectly = false;
        TreeNode newCategoryNode = null;
        // The destination branch is taken by its position under the root, and the new category
        // goes under the profile node whose Tag equals the row's Profile key.
        foreach (TreeNode dstProfileNode in treeView1.Nodes[0].Nodes[arrCurDst].Nodes)
        {
          if ((int)dstProfileNode.Tag != categoryRow.Profile) continue;
          newCategoryNode = dstProfileNode.Nodes.Add(categoryRow.RunName);
          newCategoryNode.Tag = catIdNew;
          newCategoryNode.SelectedImageIndex = 3;
          newCategoryNode.ImageIndex = 3;
          appendedCorrectly = true;
          break;
        }

        // When no profile node matches, the profile row is looked up in the destination and a new
        // profile node holding the category is appended to the branch.
        if (!appendedCorrectly)
        {
          dsAdvance.AutoConnectionProfilesRow profileRow = dsAdvanceArray[arrCurDst].AutoConnectionProfiles.FindByKey(categoryRow.Profile);
          if (profileRow != null)
          {
            TreeNode newProfileNode = treeView1.Nodes[0].Nodes[arrCurDst].Nodes.Add(profileRow.RunName);
            newProfileNode.SelectedImageIndex = 2;
            newProfileNode.ImageIndex = 2;
            newProfileNode.Tag = profileRow.Key;
            newCategoryNode = newProfileNode.Nodes.Add(categoryRow.RunName);
            newCategoryNode.Tag = catIdNew;
            newCategoryNode.SelectedImageIndex = 3;
            newCategoryNode.ImageIndex = 3;
          }
        }
      }
    }

    /// <summary>
    /// Copies a profile with all dependencies into the destination slot under the new name and
    /// mirrors it in the tree: a profile node tagged with the new key and one category node for
    /// each live category whose Profile is that key.
    /// </summary>
    private void DeepCopyProfile(TreeNode curSel, eDSN eDestination, string newProfileName)
    {
      int profileId = (int)curSel.Tag;
      int arrCurSrc = getCurrentDatabaseArrIdx(curSel);
      if (arrCurSrc == -1) return;
      int arrCurDst = getIndexFromDateSource(eDestination);

      dsAdvance curSrc = dsAdvanceArray[arrCurSrc];
      dsAdvance curDst = dsAdvanceArray[arrCurDst];
      
      DeepCopy copy = new DeepCopy(ref curSrc);
      int res = copy.loadProfileDepends(profileId, ref curSrc);
      if(res != 0)
      {
        int profileIdNew = copy.writeProfileDepends(ref curDst, newProfileName);
        dsAdvance.AutoConnectionProfilesRow profileRow = dsAdvanceArray[arrCurDst].AutoConnectionProfiles.FindByKey(profileIdNew);

        TreeNode newProfileNode = treeView1.Nodes[0].Nodes[arrCurDst].Nodes.Add(profileRow.RunName);
        newProfileNode.Tag = profileRow.Key;
        newProfileNode.SelectedImageIndex = 2;
        newProfileNode.ImageIndex = 2;

        foreach (dsAdvance.AutoConnectionCategoriesRow categoryRow in dsAdvanceArray[arrCurDst].AutoConnectionCategories)
        {
          if (categoryRow.RowState == DataRowState.Deleted) continue;
          if (categoryRow.Profile != profileIdNew) continue;

          TreeNode newCategoryNode = newProfileNode.Nodes.Add(categoryRow.RunName);
          newCategoryNode.Tag = categoryRow.Key;
          newCategoryNode.SelectedImageIndex = 3;
          newCategoryNode.ImageIndex = 3;
        }
      }
    }

    /// <summary>
    /// Opens the copy dialog for a profile or category with the names already used in the user and
    /// project sources, prepares the project database when it is the target, and performs the deep
    /// copy. Copies change only the data sets; they reach the databases on Apply or OK.
    /// </summary>
    private void copyStripButton_Click(object sender, EventArgs e)
    {
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;

      switch (lvl)
      {
        case eTreeLevel.kProfile:
          {
            Dictionary<int, string> usedNamesUser = new Dictionary<int, string>();
            // The default source is not listed; names come from the user and project tables only.
            dsAdvance.AutoConnectionProfilesDataTable profileDataTableUser = dsAdvanceArray[getIndexFromDateSource(eDSN.eConnUser)].AutoConnectionProfiles;
            if (profileDataTableUser != null)
            {
              foreach (dsAdvance.AutoConnectionProfilesRow row in profileDataTableUser.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNamesUser.Add(row.Key, row.RunName);
              }
            }

            Dictionary<int, string> usedNamesProject = new Dictionary<int, string>();
            dsAdvance.AutoConnectionProfilesDataTable profileDataTableProj = dsAdvanceArray[getIndexFromDateSource(eDSN.eConnProject)].AutoConnectionProfiles;
            if (profileDataTableProj != null)
            {
              foreach (dsAdvance.AutoConnectionProfilesRow row in profileDataTableProj.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNamesProject.Add(row.Key, row.RunName);
              }
            }

            Copy dlgCopy = new Copy(usedNamesUser, usedNamesProject, selectedNode.Text);
            dlgCopy.Text = strActionCopyProfile;
            // Without a project database path the dialog's project target is disabled.
            if (DbTools.getProjectDatabasePath(DwgFullPathName) == null)
              dlgCopy.disableProjectCombo();

            if (DialogResult.OK == dlgCopy.ShowDialog())
            {
              if(dlgCopy.Destination == eDSN.eConnProject)
              {
                // createProjectDatabase copies the template if needed, creates missing tables and
                // fills slot 2; when it fails, the copy is abandoned before any data changes.
                if (!createProjectDatabase())
                  return;
              }
              Cursor.Current = Cursors.WaitCursor;
              DeepCopyProfile(selectedNode, dlgCopy.Destination, dlgCopy.copyName);
              setChanged();
              Cursor.Current = Cursors.Default;
            }
            break;
          }
        case eTreeLevel.kCategory:
          {
            Dictionary<int, string> usedNamesUser = new Dictionary<int, string>();
            dsAdvance.AutoConnectionCategoriesDataTable categoryDataTableUser = dsAdvanceArray[getIndexFromDateSource(eDSN.eConnUser)].AutoConnectionCategories;
            if (categoryDataTableUser != null)
            {
              foreach (dsAdvance.AutoConnectionCategoriesRow row in categoryDataTableUser.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNamesUser.Add(row.Key, row.RunName);
              }
            }

            Dictionary<int, string> usedNamesProject = new Dictionary<int, string>();
            dsAdvance.AutoConnectionCategoriesDataTable categoryDataTableProj = dsAdvanceArray[getIndexFromDateSource(eDSN.eConnProject)].AutoConnectionCategories;
            if (categoryDataTableProj != null)
            {
              foreach (dsAdvance.AutoConnectionCategoriesRow row in categoryDataTableProj.Rows)
              {
                if (row.RowState != DataRowState.Deleted)
                  usedNamesProject.Add(row.Key, row.RunName);
              }
            }

            Copy dlgCopy = new Copy(usedNamesUser, usedNamesProject, selectedNode.Text);
            dlgCopy.Text = strActionCopyCategory;
            if (DbTools.getProjectDatabasePath(DwgFullPathName) == null)
              dlgCopy.disableProjectCombo();

            if (DialogResult.OK == dlgCopy.ShowDialog())
            {
              if (dlgCopy.Destination == eDSN.eConnProject)
              {
                if (!createProjectDatabase())
                  return;
              }
              Cursor.Current = Cursors.WaitCursor;
              DeepCopyCategory(selectedNode, dlgCopy.Destination, dlgCopy.copyName);
              Cursor.Current = Cursors.Default;
              setChanged();
            }
            break;
          }
      }
    }

    /// <summary>
    /// Deletes the selected profile or category with its unused dependencies, removes the node and
    /// selects its parent, which raises AfterSelect so the right pane and command states follow the
    /// new selection.
    /// </summary>
    private void deleteStripButton_Click(object sender, EventArgs e)
    {
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      // Stops on the root, which belongs to no slot.
      int arrIndex = getCurrentDatabaseArrIdx(selectedNode);
      if (arrIndex == -1) return;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;
      switch (lvl)
      {
        case eTreeLevel.kProfile:
          {
            Cursor.Current = Cursors.WaitCursor;
            DeleteProfileAndUnusedDependencies(selectedNode);
            var parentNode = selectedNode.Parent;
            selectedNode.Remove();
            treeView1.SelectedNode = parentNode;
            setChanged();
            Cursor.Current = Cursors.Default;
            break;
          }
        case eTreeLevel.kCategory:
          {
            Cursor.Current = Cursors.WaitCursor;
            DeleteCategoryAndUnusedDependencies(selectedNode);
            var parentNode = selectedNode.Parent;
            selectedNode.Remove();
            treeView1.SelectedNode = parentNode;
            setChanged();
            Cursor.Current = Cursors.Default;
            break;
          }
      }
    }

    /// <summary>
    /// Reads an exported .mdb file into a temporary data set and copies each of its profiles, with
    /// dependencies and under its own name, into the slot of the selected node.
    /// </summary>
    private void importStripButton_Click(object sender, EventArgs e)
    {
      OpenFileDialog fd = new OpenFileDialog();
      fd.CheckFileExists = true;
      fd.FileName = AppSettings.Default.ImportPath;
      bool catchedException = false;
      try
      {
        // FileDialog.Filter throws ArgumentException for a malformed filter string; the fixed .mdb
        // filter is then used.
        fd.Filter = strExportFilter;
      }
      catch(System.ArgumentException)
      {
        catchedException = true;
      }
      if (catchedException) fd.Filter = "Advance exports (*.mdb)|*.mdb";
      if (DialogResult.OK != fd.ShowDialog()) return;

      string chosenFilename = fd.FileName;
      // ImportPath is stored before the file is checked, so even a rejected file becomes the
      // dialog's next starting point.
      AppSettings.Default.ImportPath = fd.FileName;

      dsAdvance tmpData = new dsAdvance();
      string[] tablesToCreate;
      // The connection string is ConnectionTemplate followed by the file path. The file has to
      // hold the expected tables; unlike export, missing tables are not created and the import
      // stops.
      if (!dbReaderUtility.isValidDatabase(AppSettings.Default.ConnectionTemplate + chosenFilename, out tablesToCreate)) return;
      fillData(ref tmpData, AppSettings.Default.ConnectionTemplate + chosenFilename);

      int dbId = getCurrentDatabaseArrIdx(treeView1.SelectedNode);
      if (dbId == -1) return;

      // Importing into the project branch needs a working project source, created on demand when
      // the current one does not open.
      if(dbId == getIndexFromDateSource(eDSN.eConnProject))
      {
        if(!isValidProjectDSN())
        {
          if (!createProjectDatabase())
            return;
        }
      }

      // dsAdvance is a DataSet, so orgData refers to the slot's own object and rows written into
      // it appear in dsAdvanceArray directly.
      dsAdvance orgData = dsAdvanceArray[dbId];
      DeepCopy copy = new DeepCopy(ref tmpData);
      // resProf starts at 1, so a file with no profiles still refreshes the tree; otherwise the
      // refresh and Apply state follow the result returned for the last profile loaded.
      int resProf= 1;
      foreach (dsAdvance.AutoConnectionProfilesRow row in tmpData.AutoConnectionProfiles)
      {
        resProf = copy.loadProfileDepends(row.Key, ref tmpData);
        if (resProf != 0)
        {
          copy.writeProfileDepends(ref orgData, row.RunName);
        }
      }
      if(resProf == 1)
      {
        setChanged();
        // The whole tree is rebuilt to show the imported profiles; the selection is not restored
        // afterwards.
        FillTreeView();
      }
    }

    /// <summary>
    /// Writes the selected profile or category with its dependencies into an .mdb file. A missing
    /// file is created from the model template, missing tables are added, and the file's current
    /// rows are loaded first so the copy is added beside them before being written back.
    /// </summary>
    private void exportStripButton_Click(object sender, EventArgs e)
    {
      SaveFileDialog fd = new SaveFileDialog();
      fd.CheckFileExists = false;
      // An existing file is not replaced: createExportDb keeps it and the export adds to its
      // contents.
      fd.OverwritePrompt = false;
      fd.FileName = AppSettings.Default.ExportPath;
      bool catchedException = false;
      try
      {
        fd.Filter = strExportFilter;
      }
      catch (System.ArgumentException)
      {
        catchedException = true;
      }
      if (catchedException) fd.Filter = "Advance exports (*.mdb)|*.mdb";
      if (DialogResult.OK != fd.ShowDialog()) return;

      string chosenFilename = fd.FileName;
      // ExportPath is stored right after the dialog, before any check on the file.
      AppSettings.Default.ExportPath = fd.FileName;

      if(createExportDb(chosenFilename))
      {
        string[] tablesToCreate;
        if (!dbReaderUtility.isValidDatabase(AppSettings.Default.ConnectionTemplate + chosenFilename, out tablesToCreate))
        {
          foreach (string table in tablesToCreate)
          {
            // If any missing table cannot be created the export stops with nothing written.
            if (!DbTools.createTable(AppSettings.Default.ConnectionTemplate + chosenFilename, table)) return;
          }
        }

        int dbId = getCurrentDatabaseArrIdx(treeView1.SelectedNode);
        if (dbId == -1) return;

        dsAdvance orgData = dsAdvanceArray[dbId];
        {
          dsAdvance newData = new dsAdvance();
          {
            DeepCopy copy = new DeepCopy(ref orgData);
            // Loads the target's existing rows; a load failure ends the export.
            if (!fillData(ref newData, AppSettings.Default.ConnectionTemplate + chosenFilename)) return;
            {
              eTreeLevel lvl = (eTreeLevel)treeView1.SelectedNode.Level;
              switch (lvl)
              {
                case eTreeLevel.kProfile:
                  {
                    int profileId = (int)treeView1.SelectedNode.Tag;
                    int res = copy.loadProfileDepends(profileId, ref orgData);
                    if (res != 0)
                    {
                      copy.writeProfileDepends(ref newData, treeView1.SelectedNode.Text);
                      // updateData points the shared adapters at the export file; they keep that
                      // connection until the next fillData or updateData call sets another one.
                      updateData(newData, AppSettings.Default.ConnectionTemplate + chosenFilename);
                    }
                    break;
                  }
                case eTreeLevel.kCategory:
                  {
                    int catId = (int)treeView1.SelectedNode.Tag;
                    int res = copy.loadCategDepends(catId, ref orgData);
                    if (res != 0)
                    {
                      copy.writeCategDepends(ref newData, treeView1.SelectedNode.Text);
                      updateData(newData, AppSettings.Default.ConnectionTemplate + chosenFilename);
                    }
                    break;
                  }
              }
            }
          }
        }
      }
    }

    private void helpStripButton_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Sets the enabled state of Use, the toolbar buttons and the menu items from the selected
    /// node's level, the active view and whether the slot is read-only. Nothing changes when no
    /// node or the root is selected.
    /// </summary>
    private void enableMenuItems()
    {
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      int dbArrId = getCurrentDatabaseArrIdx(selectedNode);
      if (dbArrId == -1) return;
      bool bReadOnly = dsAdvanceArray[dbArrId].ReadOnly;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;
      // Use needs a profile or category and no unapplied changes, that is, Apply disabled.
      btnUse.Enabled  =(lvl == eTreeLevel.kProfile || lvl == eTreeLevel.kCategory) && !btnApply.Enabled;
      useStripButton.Enabled =(lvl == eTreeLevel.kProfile || lvl == eTreeLevel.kCategory) && !btnApply.Enabled;
      useMenuItem.Enabled =(lvl == eTreeLevel.kProfile || lvl == eTreeLevel.kCategory) && !btnApply.Enabled;

      // Every edit command starts disabled and only the by-database view turns some back on; in
      // the by-object view they all stay off.
      propertiesMenuItem.Enabled  = false;
      propertiesStripButton.Enabled  = false;
      copyMenuItem.Enabled        = false;
      copyStripButton.Enabled        = false;
      deleteMenuItem.Enabled      = false;
      deleteStripButton.Enabled      = false;
      exportMenuItem.Enabled      = false;
      exportStripButton.Enabled      = false;
      importMenuItem.Enabled      = false;
      importStripButton.Enabled      = false;

      if (toolStripButton1.Checked)
      {
        switch (lvl)
        {
          case eTreeLevel.kGeneral:
            {
              importMenuItem.Enabled = !bReadOnly;
              importStripButton.Enabled = !bReadOnly;
              break;
            }
          case eTreeLevel.kProfile:
            {
              propertiesMenuItem.Enabled = !bReadOnly;
              propertiesStripButton.Enabled = !bReadOnly;
              // Copy and export only read the data, so they stay available on read-only sources;
              // rename, delete and import need write access.
              copyMenuItem.Enabled = true;
              copyStripButton.Enabled = true;
              deleteMenuItem.Enabled = !bReadOnly;
              deleteStripButton.Enabled = !bReadOnly;
              exportMenuItem.Enabled = true;
              exportStripButton.Enabled = true;
              importMenuItem.Enabled = !bReadOnly;
              importStripButton.Enabled = !bReadOnly;
              break;
            }
          case eTreeLevel.kCategory:
            {
              copyMenuItem.Enabled = true;
              copyStripButton.Enabled = true;
              deleteMenuItem.Enabled = !bReadOnly;
              deleteStripButton.Enabled = !bReadOnly;
              exportMenuItem.Enabled = true;
              exportStripButton.Enabled = true;
              importMenuItem.Enabled = !bReadOnly;
              importStripButton.Enabled = !bReadOnly;
              break;
            }
        }
      }
      else
      {
        // Use is never available in the by-object view.
        btnUse.Enabled = false;
        useStripButton.Enabled = false;
        useMenuItem.Enabled = false;
      }
    }

    /// <summary>
    /// Records eUseConfiguration and passes the source and the profile or category key to the
    /// kernel callbacks; the dialog stays open.
    /// </summary>
    private void OnUse(object sender, EventArgs e)
    {
      TreeNode selectedNode = treeView1.SelectedNode;
      if (selectedNode == null) return;
      eTreeLevel lvl = (eTreeLevel)selectedNode.Level;
      m_ExitStatus = Autodesk.RenreDex.AutoConnectionConfig.ExitStatus.eUseConfiguration;
      int dbArrId = getCurrentDatabaseArrIdx(selectedNode);
      // Slots 2 and 1 are turned into the numeric values of eDSN.eConnProject and eDSN.eConnUser
      // for the callback; slot 0 is passed as 0.
      if (2 == dbArrId) dbArrId = (int)eDSN.eConnProject;
      else if (1 == dbArrId) dbArrId = (int)eDSN.eConnUser;
      switch (lvl)
      {
        case eTreeLevel.kProfile:
          {
            m_KernelEvents.OnUseProfile(dbArrId, (int)selectedNode.Tag);
            break;
          }
        case eTreeLevel.kCategory:
          {
            m_KernelEvents.OnUseCategory(dbArrId, (int)selectedNode.Tag);
            break;
          }
      }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Writes only when there are unapplied changes; UI settings are saved either way. If the
      // write fails, Apply is enabled again and the dialog stays open.
      if (btnApply.Enabled)
      {
        btnApply.Enabled = false;
        updateData();
        if (btnApply.Enabled) return;
      }
      m_ExitStatus = Autodesk.RenreDex.AutoConnectionConfig.ExitStatus.eOk;
      SaveUserSettings();
      Close();
    }

    /// <summary>
    /// Closes without writing; edits not yet applied remain only in the in-memory data sets.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      m_ExitStatus = Autodesk.RenreDex.AutoConnectionConfig.ExitStatus.eCancel;
      Close();
    }

    /// <summary>
    /// Use is enabled before writing; if any source fails, updateData calls setChanged, which
    /// disables Use again and re-enables Apply.
    /// </summary>
    private void btnApply_Click(object sender, EventArgs e)
    {
      btnApply.Enabled = false;
      btnUse.Enabled = true;
      updateData();
    }

    /// <summary>
    /// Creates one ODBC connection for the connection string and assigns it to every table adapter,
    /// so the following fill or update calls all work against that one source. Each call replaces
    /// the previous connection object.
    /// </summary>
    private void setTableAdaptersConnection(string _connectionString)
    {
      OdbcConnection odbcConnection = new OdbcConnection(_connectionString);
      if (odbcConnection != null)
      {
        autoConnectionParamSetItemsTableAdapter.Connection = odbcConnection;
        autoConnectionObjectsOrderForJointsTableAdapter.Connection = odbcConnection;
        autoConnectionModelRolesItemsTableAdapter.Connection = odbcConnection;
        autoConnectionModelRolesTableAdapter.Connection = odbcConnection;
        autoConnectionInputSetTableAdapter.Connection = odbcConnection;
        autoConnectionInputObjectsTableAdapter.Connection = odbcConnection;
        autoConnectionInputObjectCondSetTableAdapter.Connection = odbcConnection;
        autoConnectionInputObjectCondItemsTableAdapter.Connection = odbcConnection;
        autoConnectionGeomConditionsTableAdapter.Connection = odbcConnection;
        autoConnectionConfigTableAdapter.Connection = odbcConnection;
        autoConnectionCategoriesItemsDescTableAdapter.Connection = odbcConnection;
        autoConnectionCategoriesTableAdapter.Connection = odbcConnection;
        autoConnectionProfilesTableAdapter.Connection = odbcConnection;
        autoConnectionCategoriesItemsTableAdapter.Connection = odbcConnection;
        autoConnectionRuleSettingsGeneralTableAdapter.Connection = odbcConnection;
        autoConnectionRuleSettingsProfilesTableAdapter.Connection = odbcConnection;
        autoConnectionRuleSettingsCategoriesTableAdapter.Connection = odbcConnection;
        autoConnectionRuleSettingsConfigurationsTableAdapter.Connection = odbcConnection;
      }
    }

    /// <summary>
    /// Walks up from any node to its depth-1 source branch and returns that branch's Tag, the slot
    /// index 0 to 2; null or the depth-0 root gives -1. Example: a rule node at depth 4 under the
    /// user branch climbs three parents and returns 1.
    /// </summary>
    private static int getCurrentDatabaseArrIdx(TreeNode curSel)
    {
      int arrIdx = -1;
      if(curSel != null)
      {
        if (curSel.Level >= 1)
        {
          TreeNode crawler = curSel;
          while (crawler.Level > 1) { crawler = crawler.Parent; }
          arrIdx = (int)crawler.Tag;
        }
      }
      return arrIdx;
    }

    /// <summary>
    /// Sends every table of the data set to the given source, each in its own try so one failing
    /// table does not stop the rest; returns false if any update threw. The exceptions themselves
    /// are dropped.
    /// </summary>
    private bool updateData(dsAdvance source, string _connectionString)
    {
      setTableAdaptersConnection(_connectionString);
      bool res = true;
      try { autoConnectionConfigTableAdapter.Update(source.AutoConnectionConfig); }
      catch (System.Exception) { res = false; }

      try { autoConnectionCategoriesTableAdapter.Update(source.AutoConnectionCategories); }
      catch (System.Exception) { res = false; }

      try { autoConnectionProfilesTableAdapter.Update(source.AutoConnectionProfiles); }
      catch (System.Exception) { res = false; }

      try { autoConnectionCategoriesItemsDescTableAdapter.Update(source.AutoConnectionCategoriesItemsDesc); }
      catch (System.Exception) { res = false; }

      try { autoConnectionGeomConditionsTableAdapter.Update(source.AutoConnectionGeomConditions); }
      catch (System.Exception) { res = false; }

      try { autoConnectionInputObjectCondItemsTableAdapter.Update(source.AutoConnectionInputObjectCondItems); }
      catch (System.Exception) { res = false; }

      try { autoConnectionInputObjectCondSetTableAdapter.Update(source.AutoConnectionInputObjectCondSet); }
      catch (System.Exception) { res = false; }

      try { autoConnectionInputObjectsTableAdapter.Update(source.AutoConnectionInputObjects); }
      catch (System.Exception) { res = false; }

      try { autoConnectionInputSetTableAdapter.Update(source.AutoConnectionInputSet); }
      catch (System.Exception) { res = false; }

      try { autoConnectionModelRolesTableAdapter.Update(source.AutoConnectionModelRoles); }
      catch (System.Exception) { res = false; }

      try { autoConnectionModelRolesItemsTableAdapter.Update(source.AutoConnectionModelRolesItems); }
      catch (System.Exception) { res = false; }

      try { autoConnectionObjectsOrderForJointsTableAdapter.Update(source.AutoConnectionObjectsOrderForJoints); }
      catch (System.Exception) { res = false; }

      try { autoConnectionCategoriesItemsTableAdapter.Update(source.AutoConnectionCategoriesItems); }
      catch (System.Exception) { res = false; }

      // Parameter set items are written through a method taking the whole data set instead of a
      // single table Update.
      try { autoConnectionParamSetItemsTableAdapter.updateParamSetItemsTableArray(source); }
      catch (System.Exception) { res = false; }

      try { autoConnectionRuleSettingsGeneralTableAdapter.Update(source.AutoConnectionRuleSettingsGeneral); }
      catch (System.Exception) { res = false; }

      try { autoConnectionRuleSettingsProfilesTableAdapter.Update(source.AutoConnectionRuleSettingsProfiles); }
      catch (System.Exception) { res = false; }

      try { autoConnectionRuleSettingsCategoriesTableAdapter.Update(source.AutoConnectionRuleSettingsCategories); }
      catch (System.Exception) { res = false; }

      try { autoConnectionRuleSettingsConfigurationsTableAdapter.Update(source.AutoConnectionRuleSettingsConfigurations); }
      catch (System.Exception) { res = false; }

      return res;
    }

    /// <summary>
    /// Writes every writable slot to its source: slot 0 is skipped when read-only and slot 2 when
    /// the project source is not valid. Example: a read-only default and no project give iStart 1
    /// and iMaxCount 2, so only the user slot is written. Any failure calls setChanged, leaving
    /// Apply enabled, which btnOK_Click checks.
    /// </summary>
    private void updateData()
    {
      int iStart = 0;
      int iMaxCount = 3;
      if (dsAdvanceArray[getIndexFromDateSource(eDSN.eConnDefault)].ReadOnly)
        iStart = 1;
      if (!isValidProjectDSN())
        iMaxCount = 2;

      bool bSaved = true;
      while (iStart < iMaxCount)
      {
        eDSN eDestination = getDataSourceFromIndex(iStart);
        if (!updateData(dsAdvanceArray[iStart], DataSources.getDBConnectionString(eDestination)))
          bSaved = false;
        ++iStart;
      }
      if (!bSaved)
        setChanged();
    }

    /// <summary>
    /// Marks unapplied changes: Apply on, every Use command off. It is public, so code outside this
    /// class can mark changes as well.
    /// </summary>
    public void setChanged()
    {
      btnApply.Enabled = true;
      btnUse.Enabled = false;
      useStripButton.Enabled = false;
      useMenuItem.Enabled = false;
    }

    /// <summary>
    /// Stores view, selected node path, splitter position, editor column widths and window
    /// placement in AppSettings. Size and location are stored only for a normal window, so closing
    /// while maximized keeps the last normal bounds.
    /// </summary>
    private void SaveUserSettings()
    {
      AppSettings.Default.CurrentView = toolStripButton1.Checked;
      if (treeView1.SelectedNode != null)
        AppSettings.Default.SelectedNodeFullPath = treeView1.SelectedNode.FullPath;
      AppSettings.Default.SplitterDistance = splitContainer1.SplitterDistance;
      AppSettings.Default.InputSetColumnWidth = ctrlCategory.InputSetColumnWidth;
      AppSettings.Default.InputCondsColumnWidth = ctrlCategory.InputCondsColumnWidth;
      AppSettings.Default.RuleColumnWidth = ctrlCategory.RuleColumnWidth;
      AppSettings.Default.ObjectOrderColumnWidth = ctrlCategory.ObjectOrderColumnWidth;
      AppSettings.Default.DefaultSettingsColumnWidth = ctrlCategory.DefaultSettingsColumnWidth;

      AppSettings.Default.InputSetColumnWidth_JDS = ctrlJointsDefaultSettings.InputSetColumnWidth;
      AppSettings.Default.InputCondsColumnWidth_JDS = ctrlJointsDefaultSettings.InputCondsColumnWidth;
      AppSettings.Default.RuleColumnWidth_JDS = ctrlJointsDefaultSettings.RuleColumnWidth;
      AppSettings.Default.DefaultCommentColumnWidth_JDS = ctrlJointsDefaultSettings.DefaultSettingsColumnWidth;

      if (WindowState == FormWindowState.Maximized)
      {
        AppSettings.Default.dlgIsMaximized = true;
      }
      else
      {
        AppSettings.Default.dlgIsMaximized = false;
        AppSettings.Default.dlgSize = Size;
        AppSettings.Default.dlgLocation = DesktopLocation;
      }
      AppSettings.Default.Save();
    }

    /// <summary>
    /// Reapplies the saved selection, window state, splitter position and column widths; it runs
    /// after FillTreeView so the saved path can be found.
    /// </summary>
    private void RestoreUserSettings()
    {
      SelectNode(AppSettings.Default.SelectedNodeFullPath);

      if (AppSettings.Default.dlgIsMaximized)
        WindowState = FormWindowState.Maximized;
      else
      {
        Size = AppSettings.Default.dlgSize;
        DesktopLocation = AppSettings.Default.dlgLocation;

        // The start rectangle has left and top at int.MaxValue and, with width and height
        // int.MinValue, right and bottom at -1, so the first Union yields the first screen's
        // bounds. Example: screens 0..1920 and 1920..3840 wide and 1080 high give 0,0,3840,1080.
        Rectangle screenRect = new Rectangle(int.MaxValue, int.MaxValue, int.MinValue, int.MinValue);
        foreach (var screen in Screen.AllScreens)
        {
          screenRect = Rectangle.Union(screenRect, screen.Bounds);
        }
        // Only the top-left corner is tested; a saved location outside the combined screen area
        // moves the window to 0,0.
        if (!screenRect.Contains(DesktopLocation))
          DesktopLocation = new Point(0, 0);
      }

      splitContainer1.SplitterDistance = AppSettings.Default.SplitterDistance;
      ctrlCategory.InputSetColumnWidth = AppSettings.Default.InputSetColumnWidth;
      ctrlCategory.InputCondsColumnWidth = AppSettings.Default.InputCondsColumnWidth;
      ctrlCategory.RuleColumnWidth = AppSettings.Default.RuleColumnWidth;
      ctrlCategory.ObjectOrderColumnWidth = AppSettings.Default.ObjectOrderColumnWidth;
      ctrlCategory.DefaultSettingsColumnWidth = AppSettings.Default.DefaultSettingsColumnWidth;

      ctrlJointsDefaultSettings.InputSetColumnWidth = AppSettings.Default.InputSetColumnWidth_JDS;
      ctrlJointsDefaultSettings.InputCondsColumnWidth = AppSettings.Default.InputCondsColumnWidth_JDS;
      ctrlJointsDefaultSettings.RuleColumnWidth = AppSettings.Default.RuleColumnWidth_JDS;
      ctrlJointsDefaultSettings.DefaultSettingsColumnWidth = AppSettings.Default.DefaultCommentColumnWidth_JDS;
    }

    /// <summary>
    /// True only when the drawing has a project database path, the project connection string does
    /// not end in the model.mdb template, and a connection to it opens. Open failures are caught
    /// and give false.
    /// </summary>
    private bool isValidProjectDSN()
    {
      string szProjectDbPath = DbTools.getProjectDatabasePath(DwgFullPathName);
      if (szProjectDbPath != null)
      {
        string projectDsn = DataSources.getDBConnectionString(eDSN.eConnProject);
        if (!projectDsn.EndsWith("model.mdb"))
        {
          // The test connection is disposed right away and not reused.
          using (OdbcConnection odbcConnection = new OdbcConnection(projectDsn))
          {
            try
            {
              odbcConnection.Open();
              return true;
            }
            catch (System.SystemException) { }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Makes sure the export target exists: a relative path is refused, and a missing file is
    /// copied from the model.mdb template under the data path's Kernel\Data folder. An existing
    /// file is left as it is; false comes back when the data path is unset or the copy fails.
    /// </summary>
    private static bool createExportDb(string _filePath)
    {
      if (!Path.IsPathRooted(_filePath)) return false;
      if (!File.Exists(_filePath))
      {
        string szRenreDexDataPath = AstRegistry.RenreDexDataPath;
        if (string.IsNullOrEmpty(szRenreDexDataPath))
          return false;
        string szSrcModelPath = Path.Combine(szRenreDexDataPath, "Kernel", "Data", "model.mdb");
        try { File.Copy(szSrcModelPath, _filePath); }
        catch (System.Exception) { return false; }
      }
      return true;
    }

    /// <summary>
    /// Points every adapter at the connection and fills the data set table by table;
    /// ClearBeforeFill on each adapter makes a refill replace earlier rows. Any exception returns
    /// false and can leave the data set partly filled.
    /// </summary>
    private bool fillData(ref dsAdvance datasource, string _connectionString)
    {
      setTableAdaptersConnection(_connectionString);
      try
      {
        // fill data in hierarchical order -- very important
        autoConnectionProfilesTableAdapter.Fill(datasource.AutoConnectionProfiles);
        autoConnectionCategoriesTableAdapter.Fill(datasource.AutoConnectionCategories);
        autoConnectionConfigTableAdapter.Fill(datasource.AutoConnectionConfig);
        autoConnectionRuleSettingsGeneralTableAdapter.Fill(datasource.AutoConnectionRuleSettingsGeneral);
        autoConnectionRuleSettingsProfilesTableAdapter.Fill(datasource.AutoConnectionRuleSettingsProfiles);
        autoConnectionRuleSettingsCategoriesTableAdapter.Fill(datasource.AutoConnectionRuleSettingsCategories);
        autoConnectionRuleSettingsConfigurationsTableAdapter.Fill(datasource.AutoConnectionRuleSettingsConfigurations);
        autoConnectionInputSetTableAdapter.Fill(datasource.AutoConnectionInputSet);
        autoConnectionInputObjectCondSetTableAdapter.Fill(datasource.AutoConnectionInputObjectCondSet);
        autoConnectionObjectsOrderForJointsTableAdapter.Fill(datasource.AutoConnectionObjectsOrderForJoints);
        autoConnectionModelRolesItemsTableAdapter.Fill(datasource.AutoConnectionModelRolesItems);
        autoConnectionModelRolesTableAdapter.Fill(datasource.AutoConnectionModelRoles);
        autoConnectionInputObjectsTableAdapter.Fill(datasource.AutoConnectionInputObjects);
        autoConnectionInputObjectCondItemsTableAdapter.Fill(datasource.AutoConnectionInputObjectCondItems);
        autoConnectionGeomConditionsTableAdapter.Fill(datasource.AutoConnectionGeomConditions);
        autoConnectionCategoriesItemsDescTableAdapter.Fill(datasource.AutoConnectionCategoriesItemsDesc);
        autoConnectionCategoriesItemsTableAdapter.Fill(datasource.AutoConnectionCategoriesItems);
        // createJointTables is called with the same connection string before the parameter set
        // items, the last step, are filled.
        dbReaderUtility.createJointTables(_connectionString);
        autoConnectionParamSetItemsTableAdapter.fillParamSetItemsTableArray(datasource);
      }
      catch (System.Exception)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Loads the three slots and records a failure flag per source. Slot 2 is loaded only when
    /// isValidProjectDSN succeeds; otherwise it stays empty and its flag stays false.
    /// </summary>
    private void fillDataSetArray()
    {
      // The drawing's project database is registered when it exists; the model.mdb template
      // behind an unregistered project DSN is neither read nor written.
      string szProjectDbPath = DbTools.getProjectDatabasePath(DwgFullPathName);
      // A null path from getProjectDatabasePath makes File.Exists return false, so nothing is
      // registered.
      if (File.Exists(szProjectDbPath)) DbTools.registProject(szProjectDbPath);
      m_bAstorRulesDatabaseCriticalError = !fillData(ref dsAdvanceArray[0], DataSources.getDBConnectionString(eDSN.eConnDefault));
      m_bAstorAddinDatabaseCriticalError = !fillData(ref dsAdvanceArray[1], DataSources.getDBConnectionString(eDSN.eConnUser));
      if (isValidProjectDSN())
        m_bAstorProjectDatabaseCriticalError = !fillData(ref dsAdvanceArray[2], DataSources.getDBConnectionString(eDSN.eConnProject));
    }

    /// <summary>
    /// Prepares the project source on demand: copies the template when the project file is missing,
    /// registers it, adds any tables isValidDatabase reports missing, then fills slot 2. Returns
    /// false when the data path is unset, the copy fails, a table cannot be created or the fill
    /// fails.
    /// </summary>
    public bool createProjectDatabase()
    {
      string szProjectDbPath = DbTools.getProjectDatabasePath(DwgFullPathName);
      if (!File.Exists(szProjectDbPath))
      {
        string szRenreDexDataPath = AstRegistry.RenreDexDataPath;
        if (string.IsNullOrEmpty(szRenreDexDataPath))
          return false;
        string szSrcModelPath = Path.Combine(szRenreDexDataPath, "Kernel", "Data", "model.mdb");
        try { File.Copy(szSrcModelPath, szProjectDbPath); }
        catch (System.Exception) { return false; }
      }
      DbTools.registProject(szProjectDbPath);
      string[] tablesToCreate;
      if (!dbReaderUtility.isValidDatabase(DataSources.getDBConnectionString(eDSN.eConnProject), out tablesToCreate))
      {
        foreach (string table in tablesToCreate)
        {
          if (!DbTools.createTable(DataSources.getDBConnectionString(eDSN.eConnProject), table))
          {
            m_bAstorAddinDatabaseCriticalError = true;
            return false;
          }
        }
      }
      return fillData(ref dsAdvanceArray[getIndexFromDateSource(eDSN.eConnProject)], DataSources.getDBConnectionString(eDSN.eConnProject));
    }

    /// <summary>
    /// Selects the node whose FullPath equals the saved path, matching one segment per level
    /// against node Names. If a segment is missing, the last matched ancestor is selected instead.
    /// Example: "[-]##%##User##%##Frame##%##Gone" selects the Frame profile when Gone no longer
    /// exists.
    /// </summary>
    void SelectNode(string strFullPath)
    {
      if (string.IsNullOrEmpty(strFullPath)) return;
      string temp = strFullPath;
      // RemoveEmptyEntries drops empty pieces, so doubled separators do not produce empty names to
      // search for.
      string[] nodes = temp.Split(new string[] { treeView1.PathSeparator }, StringSplitOptions.RemoveEmptyEntries);
      TreeNodeCollection treeNodes = treeView1.Nodes;
      TreeNode previousParentNode = null;
      foreach (string node in nodes)
      {
        TreeNode[] treeNodeCandidates = treeNodes.Find(node, false);
        if (treeNodeCandidates.Length == 0)
        {
          if (previousParentNode != null)
            treeView1.SelectedNode = previousParentNode;
          break;
        }
        else
        {
          TreeNode treeNodeSelection = treeNodeCandidates[0];
          // Among nodes with the same Name the first whose FullPath occurs in the saved path wins;
          // if none does, the first candidate is followed and the fallback ancestor is not
          // advanced.
          foreach(TreeNode candidate in treeNodeCandidates)
          {
            if (strFullPath.Contains(candidate.FullPath))
            {
              treeNodeSelection = candidate;
              previousParentNode = treeNodeSelection;
              break;
            }
          }
          // Selecting only on an exact match keeps the intermediate levels from raising
          // AfterSelect on the way down.
          if (treeNodeSelection.FullPath == strFullPath)
            treeView1.SelectedNode = treeNodeSelection;
          treeNodes = treeNodeSelection.Nodes;
        }
      }
    }

    /// <summary>
    /// Makes the two view toggles act as a pair; CheckOnClick has already flipped the clicked
    /// button when this runs. Example: by-database active, clicking by-object leaves both checked,
    /// so by-database is unchecked and bIgnore set; clicking the active button unchecks it, so it
    /// is checked again and nothing else happens.
    /// </summary>
    private void toolStripButton_Click(object sender, EventArgs e)
    {
      bool bIgnore = false;
      if ((ToolStripButton)sender == toolStripButton1)
      {
        if(toolStripButton1.Checked == toolStripButton2.Checked && toolStripButton1.Checked)
        {
          toolStripButton2.Checked = false;
          bIgnore = true;
        }
        else if(!toolStripButton1.Checked)
        {
          toolStripButton1.Checked = true;
        }
      }
      else
      {
        if (toolStripButton2.Checked == toolStripButton1.Checked && toolStripButton2.Checked)
        {
          toolStripButton1.Checked = false;
          bIgnore = true;
        }
        else if (!toolStripButton2.Checked)
        {
          toolStripButton2.Checked = true;
        }
      }

      // bIgnore true means the view really switched: the tree is rebuilt for the new view and the
      // previous selection restored by its path.
      if (bIgnore)
      {
        string selectedNodePath = "";
        if (treeView1.SelectedNode != null)
          selectedNodePath = treeView1.SelectedNode.FullPath;
        FillTreeView();
        SelectNode(selectedNodePath);
      }
    }

    /// <summary>
    /// Maps a source kind to its slot: default 0, user 1, project 2; any other value gives 0.
    /// </summary>
    private static int getIndexFromDateSource(eDSN eDS)
    {
      int idx = 0;
      switch (eDS)
      {
        case eDSN.eConnDefault: { idx = 0; break; }
        case eDSN.eConnUser: { idx = 1; break; }
        case eDSN.eConnProject: { idx = 2; break; }
      }
      return idx;
    }

    /// <summary>
    /// Inverse of getIndexFromDateSource; an index outside 0 to 2 gives eConnDefault.
    /// </summary>
    private static eDSN getDataSourceFromIndex(int idx)
    {
      eDSN value = eDSN.eConnDefault;
      switch (idx)
      {
        case 0: { value = eDSN.eConnDefault; break; }
        case 1: { value = eDSN.eConnUser; break; }
        case 2: { value = eDSN.eConnProject; break; }
      }
      return value;
    }

  }
}
