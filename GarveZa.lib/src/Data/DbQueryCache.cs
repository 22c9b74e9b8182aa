/*
 * Loads and caches chart data from an ODBC database for the motes flagged for plotting in the
 * shared mote table, running one query thread at a time. Each chart*Start method calls
 * lockQueryThread, then starts a thread whose Name carries its argument. The matching *Query
 * method runs dbGetChartData or dbAddNodeData, clears _queryThread and _queryLock in its finally
 * block, and raises a done event from the worker thread. getStartTime picks the query window from
 * _startViewSelect. dataSetAdd and dataSetRemove merge rows into, or drop rows from, the cached
 * _nodeSet.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Threading;
using System.Windows.Forms;

using GarveZa.lib;

namespace GarveZa.lib.Data
{
  public class DbQueryCache
  {
    /// <summary>
    /// Mote flag bit that marks a node as selected for charting.
    /// </summary>
    private const int FLAG_CHECKED = (int)MoteFlags.MF_PLOT;
    /// <summary>
    /// Status-bar slot shared by all chart loading messages.
    /// </summary>
    private const int STATUS_DB = 1;

    public event ThreadedCallString _updateSensorDone;
    public event ThreadedCall _updateNodeDone;
    public event ThreadedCall _updateAllDone;

    public bool _queryLock = false;
    private Thread _queryThread = null;
    public DataSet _nodeSet = null;
    public DataSet _nodeSingle = null;
    public ArrayList _checkedNodes = new ArrayList();
    public bool _showAllData = true;
    public ChartTimeRange _startViewSelect;
    public DateTime _startTime;
    public DateTime _endTime;

    public DbQueryCache() {}

    public DataSet dbGetChartData()
    {
      // The list is rebuilt from scratch, so nodes that are no longer flagged drop out. The
      // Contains check keeps duplicates out.
      _checkedNodes = new System.Collections.ArrayList();

      foreach (MoteInfo m in theMoteTable.Instance.Values)
      {
        if (((int)m.m_flags & FLAG_CHECKED) > 0 &&
            !_checkedNodes.Contains(m.m_nodeid))
        {
          _checkedNodes.Add(m.m_nodeid);
        }
      }

      if (_checkedNodes.Count == 0)
      {
        return null;
      }

      OdbcManager mgr = theOdbcManager.Instance;
      DateTime nodesFirstTime = mgr.GetNodesFirstTime(_checkedNodes);
      DateTime nodesLastTime = mgr.GetNodesLastTime(_checkedNodes);
      DateTime startTime = getStartTime(nodesFirstTime, nodesLastTime);

      // Equality means either there is no data (getStartTime returns the zero DateTime when the
      // last time is zero) or, for ALL, that the first and last sample times match. In both cases
      // no query is made and null is returned.
      if (nodesLastTime == startTime)
      {
        return null;
      }

      _nodeSet = mgr.CreateDataSet(mgr.getAllNodesData(_checkedNodes, startTime));
      
      return _nodeSet;
    }

    public void dataSetAdd(DataSet dset)
    {
      // With no cache yet, the incoming set is adopted as is. Otherwise each row is copied by
      // column name into the cached first table, so every incoming column must already exist
      // there.
      DataTable dtIn = dset.Tables[0];

      if (_nodeSet == null)
      {
        _nodeSet = dset;
        return;
      }

      int numRows = _nodeSet.Tables[0].Rows.Count;

      foreach(DataRow drIn in dtIn.Rows)
      {
        DataRow drNew = _nodeSet.Tables[0].NewRow();
        foreach (DataColumn dc in dtIn.Columns)
        {
          string colName = dc.ColumnName;
          drNew[colName] = drIn[colName];
        }


        // A row that Rows.Add rejects is logged and skipped, and the remaining rows are still
        // merged.
        try
        {
          _nodeSet.Tables[0].Rows.Add(drNew);
        }
        catch (Exception e)
        {
          theErrorLog.Msg(e);
        }
      }

    }

    /// <summary>
    /// Returns the start of a window ending at moteLastTime: 3600 s for HOUR, 86400 s for DAY, 7
    /// days for WEEK, 30 for MONTH, 90 for QUARTER, and moteFirstTime for ALL. For example, DAY
    /// with a last sample at 12:00 gives 12:00 the day before. It also records _startTime, _endTime
    /// and _showAllData. A zero moteLastTime, meaning no data, returns the zero DateTime.
    /// </summary>
    public DateTime getStartTime(DateTime moteFirstTime, DateTime moteLastTime)
    {
      DateTime startTime = new DateTime(0);

      if (moteLastTime == startTime)
      {
        return startTime;
      }

      // AddSeconds throws if the window would reach before DateTime.MinValue. The catch then falls
      // back to moteFirstTime and leaves _startTime and _endTime unchanged.
      try
      {
        switch (_startViewSelect)
        {
          case ChartTimeRange.HOUR:
            startTime = moteLastTime.AddSeconds(-60*60);
            _showAllData = false;
            break;
          case ChartTimeRange.DAY:
            startTime = moteLastTime.AddSeconds(-60*60*24);
            _showAllData = false;
            break;
          case ChartTimeRange.WEEK:
            startTime = moteLastTime.AddSeconds(-60*60*24*7);
            _showAllData = false;
            break;
          case ChartTimeRange.MONTH:
            startTime = moteLastTime.AddSeconds(-60*60*24*30);
            _showAllData = false;
            break;
          case ChartTimeRange.QUARTER:
            startTime = moteLastTime.AddSeconds(-60*60*24*90);
            _showAllData = false;
            break;
          case ChartTimeRange.ALL:
          default:
            startTime = moteFirstTime;
            _showAllData = true;
            break;
        }

        _startTime = startTime;
        _endTime = moteLastTime;
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
        startTime = moteFirstTime;
      }

      return startTime;
    }

    /// <summary>
    /// Follows the same null rule as dbGetChartData, but for one node. The result is returned and
    /// not merged into _nodeSet.
    /// </summary>
    public DataSet dbAddNodeData(UInt16 nodeid)
    {
      OdbcManager mgr = theOdbcManager.Instance;
      DateTime nodeFirstTime = mgr.GetNodeDataFirstTime(nodeid);
      DateTime nodeLastTime = mgr.GetNodeDataLastTime(nodeid);
      DateTime startTime = getStartTime(nodeFirstTime, nodeLastTime);
      if (nodeLastTime == startTime)
      {
        return null;
      }

      DataSet ds = mgr.CreateDataSet(mgr.GetNodeDataCommand(nodeid, startTime));

      return ds;
    }

    public int dataSetRemove(UInt16 nodeid)
    {
      // _nodeSet must already be loaded. After a removal, later rows shift down one index, so i is
      // stepped back to test the row that moved into slot i. If an exception occurs, it is logged
      // and the count removed so far is returned.
      DataTable dt = _nodeSet.Tables[0];
      int numRows = dt.Rows.Count;
      int numRemoved = 0;

      try
      {
        for (int i = 0; i < dt.Rows.Count; i++)
        {
          DataRow dr = dt.Rows[i];
          if (System.Convert.ToUInt16(dr["nodeid"]) == nodeid)
          {
            numRemoved ++;
            dt.Rows.Remove(dr);
            i--;
          }
        }
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      return numRemoved;
    }

    /// <summary>
    /// Finds one change between the mote flags and _checkedNodes. The first newly flagged node is
    /// added and reported with added true. A tracked node that is now unflagged is removed and
    /// reported with added false, but true is returned for it only when _nodeSet exists; otherwise
    /// the scan goes on. When false is returned, nodeid holds the last mote seen, or the broadcast
    /// address if none was seen.
    /// </summary>
    protected bool findCheckedNode(out UInt16 nodeid, out bool added)
    {
      added = false;
      nodeid = XMesg.TOS_BCAST_ADDR;
    
      foreach (MoteInfo mi in theMoteTable.Instance.Values)
      {
        if (((int)mi.m_flags & FLAG_CHECKED) > 0)
        {
          nodeid = mi.m_nodeid;
          if (_checkedNodes.Contains(nodeid))
          {
            continue;
          }
          _checkedNodes.Add(nodeid);
          added = true;
          return true;
        }
        else
        {
          /* Not checked anymore, remove from check list */
          nodeid = mi.m_nodeid;
          if (_checkedNodes.Contains(nodeid))
          {
            _checkedNodes.Remove(nodeid);
            added = false;
            if (_nodeSet != null)
            {
              return true;
            }
          }
        }
      }
      return false;
    }

    public void chartUpdateNodeStart()
    {
      bool added;
      UInt16 nodeid;

      if (!findCheckedNode(out nodeid, out added))
      {
        return;
      }

      // A removed node needs no query, so the done event is raised at once on the caller's thread.
      if (!added)
      {
        _updateNodeDone();
        return;
      }

      if (!lockQueryThread())
      {
        return;
      }

      theStatusBar.add_status(STATUS_DB, "Charts: Loading data...");

      // The thread name is how the node id reaches chartUpdateNodeQuery.
      _queryThread = new Thread(new ThreadStart(chartUpdateNodeQuery));
      _queryThread.Name = nodeid.ToString();
      _queryThread.Start();
    }

    public void chartUpdateNodeQuery()
    {
      // Parses back the node id that chartUpdateNodeStart stored in the thread name.
      UInt16 nodeid = System.Convert.ToUInt16(Thread.CurrentThread.Name);
      bool done = false;

      // An aborted query is swallowed without logging and, like a failed one, leaves done false so
      // no event fires. The finally block releases the lock either way.
      try
      {
        // This one node's rows go to _nodeSingle, not _nodeSet.
        _nodeSingle = dbAddNodeData(nodeid);
        done = true;
      }
      catch (ThreadAbortException) {}
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      finally
      {
        _queryThread = null;
        _queryLock = false;
      }

      if (done == false)
      {
        return;
      }

      theStatusBar.add_status(STATUS_DB, "Charts: Done");
      _updateNodeDone();
    }

    /// <summary>
    /// Returns true when no query thread is running. If one is, it is aborted and waited for, a
    /// full reload is started through chartUpdateAllStart, and false tells the caller not to start
    /// its own query. That nested call normally finds _queryThread cleared and proceeds.
    /// </summary>
    protected bool lockQueryThread()
    {
      _queryLock = true;
      if (_queryThread != null)
      {
          try
          {
            Thread oldThread = _queryThread;
            oldThread.Abort();
            oldThread.Join();
            _queryThread = null;
          }
          catch  { }

          chartUpdateAllStart();
          return false;
      }

      return true;
    }

    public void chartUpdateSensorStart(string sensor)
    {
      // The "(none)" selection skips the database and reports done immediately.
      if (sensor == "(none)")
      {
        _updateSensorDone(sensor);
        return;
      }

      if(!lockQueryThread())
      {
        return;
      }

      _queryLock = true;


      theStatusBar.add_status(STATUS_DB, "Charts: Loading data...");
      // The sensor name travels in the thread name so that chartUpdateSensorQuery can pass it to
      // _updateSensorDone.
      _queryThread = new Thread(new ThreadStart(chartUpdateSensorQuery));
      _queryThread.Name = sensor;
      _queryThread.Start();
    }

    public void chartUpdateSensorQuery()
    {
      string sensor = Thread.CurrentThread.Name;
      bool done = false;

      try
      {
        // Reloads data for all flagged nodes; the sensor name only passes through to the done
        // event.
        _nodeSet = dbGetChartData();
        done = true;
      }
      catch (ThreadAbortException) {}
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      finally
      {
        _queryThread = null;
        _queryLock = false;
      }

      if (done == false)
      {
        return;
      }

      theStatusBar.add_status(STATUS_DB, "Charts: Done");
      _updateSensorDone(sensor);
    }

    public void chartUpdateAllStart()
    {
      if(!lockQueryThread())
      {
        return;
      }

      theStatusBar.add_status(STATUS_DB, "Charts: Loading data...");
      _queryThread = new Thread(new ThreadStart(chartUpdateAllQuery));
      _queryThread.Name = "Chart Database Query";
      _queryThread.Start();
    }

    public void chartUpdateAllQuery()
    {
      bool done = false;

      try
      {
        _nodeSet = dbGetChartData();
        done = true;
      }
      catch (ThreadAbortException) {}
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      finally
      {
        _queryThread = null;
        _queryLock = false;
      }

      if (done == false)
      {
        return;
      }

      theStatusBar.add_status(STATUS_DB, "Charts: Done");
      // This is raised on the worker thread, so Windows Forms handlers must marshal back to the UI
      // thread before touching controls.
      _updateAllDone();      
    }

  }

    /// <summary>
    /// A process-wide single cache, created once by the static initializer; the private constructor
    /// prevents other instances.
    /// </summary>
    public sealed class theDbCache : DbQueryCache
    {
        public static theDbCache Instance
        {
            get { return instance; }
        }

        private static readonly theDbCache instance = new theDbCache();

        private theDbCache() { }

    }
}
