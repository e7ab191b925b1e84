/*
 * Specializes TTDSearchControl for RefCode searches through Methods.SearchTTO. Its overrides give
 * the base the TTO options and ordering singletons, the grid columns and the caption. It adds two
 * retrieve menu items that read the selected grid rows and post a follow-up request. One requests
 * topologies for (ID, RefCode) pairs, the other relations for RefCodes, and the callback of each
 * opens a result form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using IXRARIO.Platform.Common;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// The TTO tab: the search tab of TTDSearchControl over structures by RefCode, whose results
    /// retrieve their topologies and relations.
    /// </summary>
    public class TTOControl : TTDSearchControl
    {
        public TTOControl(Guid parentID)
            : base(parentID)
        {
            // This runs after the base constructor, so this text replaces whatever label text the
            // base set.
            searchLabel.Text = "RefCode:";
        }

        public override Guid ControlID
        {
            get { return Constants.Controls.TTOControlID; }
        }

        public override string ControlName
        {
            get { return "TTO"; }
        }

        public override string ControlDescription
        {
            get { return "Search TTO"; }
        }

        internal override ISearchOptions Options
        {
            get { return TTOSearchOptionsHolder.Singleton.Instance; }
        }

        internal override IOrderingAdapter MainOrdering
        {
            // A new adapter is returned on each read, so callers share no ordering state through
            // this property.
            get { return new MainTTOOrderingAdapter(); }
        }

        protected override Action<Control, string, Guid, string, string, int, int, int, bool, int, bool, Action<int, IEnumerable<object[]>>> SearchMethod
        {
            get { return Methods.SearchTTO; }
        }

        protected override string[] Columns
        {
            // Column 0 has no header and holds the structure ID that topologyMenu_Click reads from
            // Cells[0]; column 1 is the RefCode read from Cells[1].
            get { return new string[] { null, "RefCode" }; }
        }

        protected override void InitializeHolders()
        {
            // Both holders are created here and disposed in DisposeHolders; the retrieve handlers
            // read offset and limit from these search options.
            Singleton<TTOSearchOptionsHolder, TTOSearchOptions>.CreateInstance();
            Singleton<TTOOrderingOptionsHolder, TTOOrderingOptions>.CreateInstance();
        }

        protected override void DisposeHolders()
        {
            TTOSearchOptionsHolder.Singleton.Instance.Dispose();
            TTOOrderingOptionsHolder.Singleton.Instance.Dispose();
        }

        protected override string Caption
        {
            get { return Constants.DEFAULT_TTO_CAPTION; }
        }

        protected override ToolStripItem[] CreateRetrieveMenuItems()
        {
            return new ToolStripItem[] {
                Methods.CreateMenuItem(Constants.MenuItems.TOPOLOGY_MENU_ITEM, topologyMenu_Click),
                Methods.CreateMenuItem(Constants.MenuItems.RELATION_MENU_ITEM, relationMenu_Click)
            };
        }

        private void topologyMenu_Click(object sender, EventArgs args)
        {
            // The selected structures as (ID, RefCode) pairs, from the hidden ID and the RefCode.
            Tuple<int, string>[] refcodeSource = dataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Tuple.Create(Convert.ToInt32(row.Cells[0].Value), Convert.ToString(row.Cells[1].Value))).ToArray();
            // One ordering instance serves both the request and the result form, so the form
            // starts in the order the server was asked for.
            TopologyTTOOrderingAdapter ordering = new TopologyTTOOrderingAdapter();

            // The adapter's ColumnNumber is sent shifted by one, so column 0 goes out as field 1;
            // offset and limit are the Retrieve values of the TTO search options.
            BeginInvoke(DelegateHelper.FromAction10<Control, string, Guid, string, Tuple<int, string>[], int, int, int, bool, Action<int, IEnumerable<object[]>>>(Methods.TopologyTTO),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, refcodeSource,
                TTOSearchOptionsHolder.Singleton.Instance.RetrieveResultOffset,
                TTOSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                ordering.ColumnNumber + 1,
                ordering.ServerDescending,
                DelegateHelper.FromAction2<int, IEnumerable<object[]>>((totalCount, dataCollection) =>
                {
                    // With no records, only a warning is shown and no form opens.
                    if (totalCount < 1)
                    {
                        MessageBox.Show(this, "There are no result records.", "TTO Topology(ies)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The form gets the same selection and ordering used for this request, along
                    // with the connection ID and registration flag.
                    using (TTOTopologyForm form = new TTOTopologyForm(connectionID_, userRegistered_, refcodeSource, new TTORetrieveNavigationAdapter(), ordering))
                    {
                        form.AddContent(totalCount, dataCollection);
                        form.ShowDialog(this);
                    }
                }));
        }

        private void relationMenu_Click(object sender, EventArgs args)
        {
            // Only the RefCode column is sent; the hidden ID plays no part in the relation
            // request.
            string[] refcodes = dataGridView.SelectedRows.Cast<DataGridViewRow>().Select(row => Convert.ToString(row.Cells[1].Value)).ToArray();

            // This request carries only the result limit, with no offset or ordering, and its
            // result form is built without connection data.
            BeginInvoke(new Action<Control, string, Guid, string, string[], int, Action<int, IEnumerable<Tuple<Guid, string, string, string>>>>(Methods.RelationTTO),
                this, SettingOptionsHolder.Singleton.Instance.ServiceURL, connectionID_, Environment.MachineName, refcodes,
                TTOSearchOptionsHolder.Singleton.Instance.RetrieveResultLimit,
                new Action<int, IEnumerable<Tuple<Guid, string, string, string>>>((totalCount, dataCollection) =>
                {
                    if (totalCount < 1)
                    {
                        MessageBox.Show(this, "There are no result records.", "TTO Relation(s)", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    using (TTORelationForm form = new TTORelationForm())
                    {
                        form.AddContent(totalCount, dataCollection);
                        form.ShowDialog(this);
                    }
                }));
        }
    }
}
