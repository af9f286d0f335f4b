/*
 * Records tasks in one in-memory table grouped into line blocks: StartNewLineBlock adds a header
 * row under a fresh Guid, and Add2CurrentLineBlock adds member rows under that same Guid until the
 * next header. Once the rows are in, AddScenarioToLineBlocksHeaders counts the summary rows in
 * each block and stores a scenario on that block's header row. The view's Sort and RowFilter are
 * state shared by every query method. The filtering methods clear RowFilter when they finish, but
 * Sort stays at whatever was set last.
 */
using System;
using System.Collections;
using System.Data;

namespace Norvotor.Epm.AddIns.Peregrine
{
    public class LineBlock
    {
        #region Declarations

        private int _taskUid;
        private DataView _lineBlockView;
        /// <summary>
        /// Tags every row added by Add2CurrentLineBlock; StartNewLineBlock replaces it, so rows
        /// join the most recently started block.
        /// </summary>
        private Guid _lineBlockId = new Guid(); // Internal lineblock id

        #endregion

        #region Properties

        public DataView LineBlockView
        {
            get { return _lineBlockView; }
        }


        public int Taskuid
        {
            get { return _taskUid; }
            set { _taskUid = value; }
        }


        #endregion

        #region Constructors

        public LineBlock()
        {
            Init();
            CreateView(); // het is een dataview
        }

        #endregion

        private void Init()
        {
            // Before the first StartNewLineBlock, this Guid has no header row, so
            // GetCurrentLineBlockHeaderLevel would find nothing for it.
            _lineBlockId = Guid.NewGuid();
            _taskUid = 0;
        }

        private void CreateView()
        {
            var dt = new DataTable("LineBlocks");
            dt.Columns.Add("lineblockid", typeof(Guid));
            dt.Columns.Add("taskuid", typeof(int));
            dt.Columns.Add("lineblockheader", typeof(bool));
            dt.Columns.Add("lineblocklevel", typeof(int));
            dt.Columns.Add("issummary", typeof(bool));
            // Typed as Enum so it can hold any enum value, such as LineBlockUpdateScenario; it
            // stays DBNull until AddScenarioToLineBlocksHeaders sets it.
            dt.Columns.Add("updatescenario", typeof(Enum));
            dt.Columns.Add("taskindex", typeof(int));

            _lineBlockView = new DataView(dt);
        }

        #region Methods

        public void StartNewLineBlock(int taskUid, int lineBlockLevel, bool isSummary, int taskIndex)
        {
            DataRow dr = _lineBlockView.Table.NewRow();

            _lineBlockId = Guid.NewGuid();

            dr["lineblockid"] = _lineBlockId;
            dr["taskuid"] = taskUid;
            dr["lineblockheader"] = true;
            dr["lineblocklevel"] = lineBlockLevel;
            dr["issummary"] = isSummary;
            dr["taskindex"] = taskIndex;

            _lineBlockView.Table.Rows.Add(dr);
        }


        public void Add2CurrentLineBlock(int taskUid, int lineBlockLevel, bool isSummary, int taskIndex)
        {
            DataRow dr = _lineBlockView.Table.NewRow();
            dr["lineblockid"] = _lineBlockId;
            dr["taskuid"] = taskUid;
            dr["lineblockheader"] = false;
            dr["lineblocklevel"] = lineBlockLevel;
            dr["issummary"] = isSummary;
            dr["taskindex"] = taskIndex;

            _lineBlockView.Table.Rows.Add(dr);
        }


        public int GetCurrentLineBlockHeaderLevel()
        {
            // Find needs the sort keys in the same order as its key values: block id first, then
            // the header flag.
            _lineBlockView.Sort = "lineblockid, lineblockheader";
            // Find returns -1 when no header row exists for the current id, and indexing the view
            // with -1 then throws.
            int iRow = _lineBlockView.Find(new object[] { _lineBlockId, true });
            return Convert.ToInt32(_lineBlockView[iRow]["lineblocklevel"]);
        }


        internal void AddScenarioToLineBlocksHeaders()
        {
            ArrayList aLineBlockHeaders = GetLineBlockHeaders(); // 获取  lineheader

            for (int i = 0; i < aLineBlockHeaders.Count; i++)
            {
                // The result includes the header row itself, so every block found here has at
                // least one row and drv[0] below exists.
                DataRowView[] drv = GetLineBlockLines(aLineBlockHeaders[i]);

                var j = 0;
                foreach (DataRowView rv in drv)
                {
                    // Counts summary rows. For example, a block of 3 rows with 1 summary gives j =
                    // 1 < 3, so SummaryAndLowestLevel; 0 summaries gives NoSummaryTasks; 3 of 3
                    // gives OnlySummaryTasks.
                    if ((bool) rv["issummary"])
                    {
                        j++;
                    }
                }
                if (j == 0)
                {
                    SetLineBlockHeaderUpdateScenario(drv[0]["lineblockid"], LineBlockUpdateScenario.NoSummaryTasks);
                }
                else
                {
                    if (j < drv.Length)
                    {
                        SetLineBlockHeaderUpdateScenario(drv[0]["lineblockid"], LineBlockUpdateScenario.SummaryAndLowestLevel);
                    }
                    else
                    {
                        SetLineBlockHeaderUpdateScenario(drv[0]["lineblockid"], LineBlockUpdateScenario.OnlySummaryTasks);
                    }
                }
            }
        }


        internal ArrayList GetLineBlockHeaders()
        {
            var a = new ArrayList();
            // The string 'true' is converted to the column's bool type when the filter is
            // compared.
            _lineBlockView.RowFilter = "lineblockheader = 'true'"; // Lineblock
            for (int i = 0; i < _lineBlockView.Count; i++)
            {
                a.Add(_lineBlockView[i]["lineblockid"]);
            }
            // Clears the filter so later Find and FindRows calls see every row again.
            _lineBlockView.RowFilter = "";
            return a;
        }


        internal DataRowView[] GetLineBlockLines(object lineblockid)
        {
            _lineBlockView.Sort = "lineblockid";
            // FindRows needs the view sorted on the column it searches, so the sort is set first
            // and left in place.
            DataRowView[] drv = _lineBlockView.FindRows(lineblockid);
            return drv;
        }

        private void SetLineBlockHeaderUpdateScenario(object lineblockid, Enum LineBlockUpdateScenario)
        {
            // The Guid is written into the filter as a string literal and matched against the Guid
            // column; the header flag narrows the result to that block's header row.
            _lineBlockView.RowFilter = string.Format("lineblockid ='{0}' AND lineblockheader = true", lineblockid);
            // Writes to the first row that passes the filter, which is the block's header row.
            _lineBlockView[0]["updatescenario"] = LineBlockUpdateScenario;
            _lineBlockView.RowFilter = "";
        }

        #endregion
    }
}
