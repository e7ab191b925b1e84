/*
 * Opens the main window and checks its tabs, menus and options grid, and that the tab selected
 * before closing is selected again when a new window opens. Open and SelectTab serve other tests
 * too: ClientTest opens its window through Open. SelectTab clicks the one tab-strip item whose
 * text equals the name, so a missing or repeated name makes Single throw.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRARIO.Expert.Remote;
using Xunit;

namespace IXRARIO.Tests
{
    /// <summary>The start: the main window with its tabs, menu and options.</summary>
    public class MainFormTests
    {
        internal static MainForm Open()
        {
            return Ui.Run(() => { MainForm form = new MainForm(); form.Show(); return form; });
        }

        internal static void SelectTab(MainForm form, string name)
        {
            Ui.Run(() => Ui.Find<TabStrip>(form, "tabStrip").Items.Cast<ToolStripItem>().Single(i => i.Text == name).PerformClick());
        }

        [Fact]
        public void MainWindowShowsTheSelectedTabAndReopensIt()
        {
            MainForm form = Open();
            Ui.Run(() =>
            {
                Assert.Equal(new[] { "Search", "Compare", "TTO", "TTR", "TTA" }, Ui.Find<TabStrip>(form, "tabStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(new[] { "File", "Tools", "Help" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")));
            });
            SelectTab(form, "Compare");
            Ui.Run(() =>
            {
                Assert.IsType<TTDCompareOptions>(Ui.Find<PropertyGrid>(form, "propertyGrid").SelectedObject);
                // Only the selected tab shows the selected font.
                Assert.Equal(new[] { "Compare" }, Ui.Find<TabStrip>(form, "tabStrip").Items.OfType<TabStripButton>().Where(b => b.Font == b.SelectedFont).Select(b => b.Text));
                // Drop-down entries keep their ampersand mnemonic, so Compare is matched as
                // "Co&mpare", while the top-level names above had the ampersand stripped.
                Assert.Contains("Co&mpare", form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>()).Select(i => i.Text));
                form.Close();
            });

            // A fresh MainForm must select Compare again, so the choice has to outlive the closed
            // form.
            MainForm again = Open();
            Ui.Run(() =>
            {
                Assert.IsType<TTDCompareOptions>(Ui.Find<PropertyGrid>(again, "propertyGrid").SelectedObject);
                Assert.True(Ui.Find<TabStrip>(again, "tabStrip").Items.OfType<TabStripButton>().Single(b => b.IsSelected).Text == "Compare");
                again.Close();
            });

            // A main control disposed before its Initialize, as at a fresh start, leaves the holder alone.
            Ui.Run(() =>
            {
                // Singleton is cleared by reflection. FlattenHierarchy lets a public static
                // property declared on a base type be found, so the disposal below runs with no
                // holder set.
                typeof(MainControlsHolder).GetProperty("Singleton", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).SetValue(null, null);
                new MainControl(System.Guid.NewGuid()).Dispose();
            });
        }
    }
}
