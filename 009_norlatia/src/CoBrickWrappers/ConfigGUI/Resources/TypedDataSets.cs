using System;
using System.Data;

namespace norlatia.CoBrickWrappers.ConfigGUI.Resources
{
    /// <summary>
    /// The grids' data sets: one fixed table each. Rows are filled by column index, so the column
    /// order is part of the contract; node ids and times are unboxed with their exact types.
    /// </summary>
    public abstract class FixedTableDataSet : DataSet
    {
        protected FixedTableDataSet(string pName, string pTable, params object[] pColumns)
        {
            DataSetName = pName;
            DataTable table = Tables.Add(pTable);
            for (int i = 0; i < pColumns.Length; i += 2)
                table.Columns.Add((string)pColumns[i], (Type)pColumns[i + 1]);
        }
    }

    /// <summary>
    /// Slaves of the network dialog; OldNodeID keeps the id before an edit of the NodeID cell.
    /// </summary>
    public class OverviewDataTable : FixedTableDataSet
    {
        public OverviewDataTable()
            : base("OverviewDataTable", "NetworkTable", "NodeID", typeof(UInt16), "NodeName", typeof(string),
                "Version", typeof(string), "Mandatory", typeof(bool), "Alias", typeof(string),
                "CatalogKey", typeof(string), "OldNodeID", typeof(UInt16))
        {
        }
    }

    /// <summary>
    /// Heartbeat producers a node consumes; ConsHeartBeat is empty where none is consumed.
    /// </summary>
    public class HBDataSet : FixedTableDataSet
    {
        public HBDataSet()
            : base("HBDataSet", "HeartBeatTable", "NodeID", typeof(UInt16), "NodeName", typeof(string),
                "ConsHeartBeat", typeof(UInt16), "Alias", typeof(string))
        {
        }
    }

    /// <summary>
    /// Error control of every slave as the master sees it: heartbeat or node guarding times.
    /// </summary>
    public class MasterHBDataSet : FixedTableDataSet
    {
        public MasterHBDataSet()
            : base("MasterHBDataSet", "MasterErrorControlTable", "NodeID", typeof(UInt16), "NodeName", typeof(string),
                "ConsHeartBeat", typeof(UInt16), "Alias", typeof(string), "GuardTime", typeof(UInt32),
                "LifeTime", typeof(UInt32))
        {
        }
    }
}
