/*
 * Wraps one OdbcCommand and runs it while holding a monitor on the wrapper, so two calls on the
 * same instance never overlap. QueryResult returns the scalar and Execute returns the affected-row
 * count. On an error, each logs it and returns 0.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Data.Odbc;

namespace GarveZa.lib
{
  class ThreadedSql
  {
    private OdbcCommand _command = null;


    private ThreadedSql(OdbcCommand command)
    {
      this._command = command;
    }

    private object QueryResult()
    {
      object result = 0;

      try
      {
        Monitor.Enter(this);
        result = _command.ExecuteScalar();
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      finally
      {
        Monitor.Exit(this);
      }
      
      return result;
    }

    private int Execute()
    {
      int result = 0;

      try
      {
        Monitor.Enter(this);
        result = _command.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      finally
      {
        Monitor.Exit(this);
      }
      return result;
    }
  }
}
