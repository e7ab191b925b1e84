/*
 * Specializes TTDSearchControl for standard-name searches over relations through
 * Methods.SearchTTR. Its overrides supply the TTR options and ordering singletons, three grid
 * columns and the caption. Its one retrieve item turns the relation Guids of the selected rows
 * into a RefCode request and, from the callback, opens a TTRRefcodeForm on the results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The TTR tab: the search tab of TTDSearchControl over relations by standard name, whose
    /// results retrieve their RefCodes.
    /// </summary>
    public class TTRControl : TTDSearchControl
    {
        public TTRControl(Guid parentID)
            : base(parentID)
        {
            searchLabel.Text = "Standard:";
        }

        public override Guid ControlID
        {
            get { return Constants.Controls.TTRControlID; }
        }

        public override string ControlName
        {
            get { return "TTR"; }
        }

        public override string ControlDescription
        {
            get { return "Search TTR"; }
        }

        internal override ISearchOptions Options
        {
            get { return TTRSearchOptionsHolder.Singleton.Instance; }
        }

        internal override IOrderingAdapter MainOrdering
        {
            get { return new MainTTROrderingAdapter(); }
        }

        protected override Action<Control, string, Guid, string, string, int, int, int, bool, int, bool, Action<int, IEnumerable<object[]>>> SearchMethod
        {
            get { return Methods.SearchTTR; }
        }

        protected override string[] Columns
        {
            // Column 0 has no header and holds the relation ID that refcodeMenu_Click parses as a
            // Guid; the other two columns show standard and cluster.
            get { return new string[] { null, "Standard", "Cluster" }; }
        }

        protected override void InitializeHolders()
        {
            // Both holders are created here and disposed together in DisposeHolders; the search
            // options also supply the retrieve offset and limit.
            Singleton<TTRSearchOptionsHolder, TTRSearchOptions>.CreateInstance();
            Singleton<TTROrderingOptionsHolder, TTROrderingOptions>.CreateInstance();
        }

        protected override void DisposeHolders()
        {
            TTRSearchOptionsHolder.Singleton.Instance.Dispose();
            TTROrderingOptionsHolder.Singleton.Instance.Dispose();
        }

        protected override string Caption
        {
            get { return Constants.DEFAULT_TTR_CAPTION; }
        }

        protected override ToolStripItem[] CreateRetrieveMenuItems()
        {
            return new ToolStripItem[] { Methods.CreateMenuItem(Constants.MenuItems.REFCODE_MENU_ITEM, refcodeMenu_Click) };
        }

        private void refcodeMenu_Click(object sender, EventArgs args)
        {
            // Each cell 0 value is converted to text and parsed; a value that is not Guid text
            // makes Guid.Parse throw FormatException here, before any request is posted.
            Guid[] relationSource = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Guid.Parse(Convert.ToString(row.Cells[0].Value))).ToArray();
            RefcodeTTROrderingAdapter ordering = new RefcodeTTROrderingAdapter();

            // As in the TTO topology retrieve, ColumnNumber is sent plus one, so column 0 goes out
            // as field 1, and the same ordering instance is later handed to the form.
            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Guid[], int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.RefcodeTTR),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, relationSource,
                TTRSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset,
                TTRSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                ordering.ColumnNumber + 1,
                ordering.ServerDescending,
                DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
                {
                    // With no records, a warning is shown and no form opens.
                    if (totalCount < 1)
                    {
                        MessageBox.Show(this, "There are no result records.", "TTR Refcode(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The form gets the selected relation Guids and the ordering used for this
                    // request, along with the connection ID and registration flag.
                    using (TTRRefcodeForm form = new TTRRefcodeForm(connectionID_, userRegistered_, relationSource, new TTRRetrieveNavigationAdapter(), ordering))
                    {
                        form.AddContent(totalCount, dataCollection);
                        form.ShowDialog(this);
                    }
                }));
        }
    }
}
