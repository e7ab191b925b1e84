/*
 * Builds a condition query in the TTA editor, opened through Tools → Search with the TTA tab
 * selected. It checks that Accept hands the query to the tab, that a reopened editor shows it, and
 * that Cancel drops later changes. The helpers take the editor's controls by field name. Click
 * handles menu items and buttons alike, and SetInGrid sets a property from text through its
 * converter, as the grid would. A second test checks that the editor's tree and buttons fit its
 * own size.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The TTA tab and its query editor.</summary>
    public class TTATests
    {
        private static TTAQueryEditorForm OpenEditor(MainForm form)
        {
            Ui.Post(() => Ui.ClickMenu(form.MainMenuStrip.Items, "Tools", "Search"));
            return Ui.WaitForForm<TTAQueryEditorForm>();
        }

        private static void Click(TTAQueryEditorForm editor, string name)
        {
            object item = Ui.Field(editor, name);
            // A field that is neither a tool strip item nor a Button fails the cast.
            if (item is ToolStripItem menuItem) menuItem.PerformClick(); else ((Button)item).PerformClick();
        }

        private static TreeNode[] Nodes(TTAQueryEditorForm editor)
        {
            // Only the root's children are returned. The root is the group node itself, shown as
            // [OR] in the test below.
            return ((TreeView)Ui.Field(editor, "treeView")).Nodes[0].Nodes.Cast<TreeNode>().ToArray();
        }

        private static void Select(TTAQueryEditorForm editor, TreeNode node)
        {
            ((TreeView)Ui.Field(editor, "treeView")).SelectedNode = node;
        }

        /// <summary>Sets a property of the selected element as the property grid does, from its text.</summary>
        private static void SetInGrid(TTAQueryEditorForm editor, string displayName, string text)
        {
            object element = ((PropertyGrid)Ui.Field(editor, "propertyGrid")).SelectedObject;
            PropertyDescriptor property = TypeDescriptor.GetProperties(element).Cast<PropertyDescriptor>().Single(p => p.DisplayName == displayName);
            // When the converter lists standard values, as the grid's drop-down would, the text
            // must be one of them, so a value the grid could not offer fails here instead of being
            // set.
            if (property.Converter.GetStandardValuesSupported())
                Assert.Contains(text, property.Converter.GetStandardValues().Cast<object>().Select(v => property.Converter.ConvertToString(v)));
            property.SetValue(element, property.Converter.ConvertFromString(text));
        }

        [Fact]
        public void EditorBuildsKeepsAndReopensTheQuery()
        {
            MainForm form = MainFormTests.Open();
            MainFormTests.SelectTab(form, "TTA");
            TTAQueryEditorForm editor = OpenEditor(form);
            Ui.Run(() =>
            {
                // Going by the asserts below, these four clicks leave an [OR] root holding
                // Chemical Element == H, Oxidation State == 0 and an [AND] group, in that order.
                Click(editor, "orMenuItem");
                Click(editor, "conditionButton");
                Click(editor, "oxidationMenuItem");
                Click(editor, "andMenuItem");

                // The split part of Add Condition opens its menu instead of adding.
                SplitButton split = (SplitButton)Ui.Field(editor, "conditionButton");
                // The protected OnMouseDown is called by reflection with X at Width − 5, inside
                // the right edge. The node list asserted after it still has three entries, so
                // nothing was added.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(split, new object[] { new MouseEventArgs(MouseButtons.Left, 1, split.Width - 5, 5, 0) });
                Assert.True(split.ContextMenuStrip.Visible);
                split.ContextMenuStrip.Close();
                Assert.Equal("[OR]", ((TreeView)Ui.Field(editor, "treeView")).Nodes[0].Text);
                Assert.Equal(new[] { "Chemical Element == H", "Oxidation State == 0", "[AND]" }, Nodes(editor).Select(n => n.Text));

                // Node 0 becomes Chemical Element != Fe and node 1 Oxidation State == 3. The two
                // Move Up clicks leave the oxidation node first, so the [AND] group is at index 2
                // for the delete.
                Select(editor, Nodes(editor)[0]);
                SetInGrid(editor, "Operation", "!=");
                SetInGrid(editor, "Value", "Fe");
                Select(editor, Nodes(editor)[1]);
                SetInGrid(editor, "Value", "3");
                Click(editor, "moveUpButton");
                Click(editor, "moveUpButton");
                Select(editor, Nodes(editor)[2]);
                Click(editor, "deleteButton");
                Assert.Equal(new[] { "Oxidation State == 3", "Chemical Element != Fe" }, Nodes(editor).Select(n => n.Text));
                Click(editor, "acceptButton");
            });

            // The TTA control is reached as the parent of its queryTreeView, which the lookup
            // finds by name.
            TTAControl control = Ui.Run(() => (TTAControl)Ui.Find<TreeView>(form, "queryTreeView").Parent);
            // The accepted query reaches the control's Query, which is read below as a
            // ConditionGroupInfo with OR logic.
            Ui.WaitFor(() => control.Query);
            Ui.Run(() =>
            {
                ConditionGroupInfo query = (ConditionGroupInfo)control.Query;
                Assert.Equal(ConditionGroupLogic.OR, query.GroupLogic);
                Assert.Equal(new[] { "Oxidation State == 3", "Chemical Element != Fe" }, query.GetNestedElements().Select(e => e.GetDisplayedInfo()));
                Assert.Equal("[OR]", Ui.Find<TreeView>(control, "queryTreeView").Nodes[0].Text);
            });

            // The reopened editor shows the kept query. Deleting a node and then cancelling must
            // leave both conditions on the control.
            TTAQueryEditorForm again = OpenEditor(form);
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "Oxidation State == 3", "Chemical Element != Fe" }, Nodes(again).Select(n => n.Text));
                Select(again, Nodes(again)[0]);
                Click(again, "deleteButton");
                Click(again, "cancelButton");
            });
            Ui.WaitFor(() => !Application.OpenForms.OfType<TTAQueryEditorForm>().Any());
            Ui.Run(() =>
            {
                Assert.Equal(2, control.Query.GetNestedElements().Count());
                form.Close();
            });
        }

        [Fact]
        public void EditorOpensWithItsTreeAndButtonsLaidOut()
        {
            MainForm form = MainFormTests.Open();
            MainFormTests.SelectTab(form, "TTA");
            TTAQueryEditorForm editor = OpenEditor(form);
            Ui.Run(() =>
            {
                // At the editor's own size the tree's row keeps its height, and the buttons beside it show whole.
                TreeView tree = (TreeView)Ui.Field(editor, "treeView");
                // Half the editor's client height is the floor for the tree, so a layout that
                // squeezes its row fails, and the message carries the actual height.
                Assert.True(tree.Height > editor.ClientSize.Height / 2, "tree height " + tree.Height);
                foreach (string name in new[] { "moveUpButton", "moveDownButton", "deleteButton" })
                {
                    Button button = (Button)Ui.Field(editor, name);
                    // Each button must be at least 20 pixels high and end inside its parent, so
                    // none is clipped.
                    Assert.True(button.Height >= 20 && button.Bottom <= button.Parent.Height, name + " " + button.Bounds + " in " + button.Parent.Size);
                }
                editor.Close();
                form.Close();
            });
        }
    }
}
