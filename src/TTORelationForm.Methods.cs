/*
 * Fills the relation grid from tuples and titles the form with how many rows were shown out of the
 * total the caller reports.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using IXRARIO.Platform.Remote;

using IXRARIO.Platform.Collections;


namespace IXRARIO.Expert.Remote
{
	partial class TTORelationForm
	{
		#region Public methods

		public void AddContent(int totalCount, IEnumerable<Tuple<Guid, String, String, String>> dataCollection)
		{
			Int32 displayedCount = 0;

			dataGridView.TopLeftHeaderCell.Value = "Row";
			dataGridView.TopLeftHeaderCell.Style = new DataGridViewCellStyle() 
			{ 
				Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) 
			};
			// The four columns match the tuple's four items. Column 0 holds the Guid and is
			// hidden, so it stays with its row without being shown; the three visible headers get
			// bold, centred styles.
			dataGridView.ColumnCount    = 4;
			dataGridView.Columns[0].Visible = false;
			dataGridView.Columns[1].HeaderText = "RefCode";
			dataGridView.Columns[1].HeaderCell.Style = new DataGridViewCellStyle()
			{ Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) };
			dataGridView.Columns[2].HeaderText = "Standard";
			dataGridView.Columns[2].HeaderCell.Style = new DataGridViewCellStyle()
			{ Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) };
			
			dataGridView.Columns[3].HeaderText = "Cluster";
			dataGridView.Columns[3].HeaderCell.Style = new DataGridViewCellStyle()
			{ Alignment = DataGridViewContentAlignment.MiddleCenter, Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold) };

			// displayedCount ends as the index passed with the last tuple, and stays 0 for an
			// empty collection. If ForEach numbers from its first argument, three tuples with a
			// totalCount of 50 give "TTO Relation(s): 3 / 50 records". Rows are appended without
			// clearing, so a second call adds to the first.
			dataCollection.ForEach(1, delegate(Int32 index, Tuple<Guid, String, String, String> tuple)
			{
				displayedCount = index;
				dataGridView.Rows.Add(new System.Object[] { tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4 });
			});

			this.Text = string.Format("TTO Relation(s): {0} / {1} records", displayedCount, totalCount);
		}

		#endregion
	}
}
