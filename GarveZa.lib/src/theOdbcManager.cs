/*
 * Gives the program one shared OdbcManager through Instance, created once by the static
 * initializer.
 */
using System.Data.Odbc;

namespace GarveZa.lib {
  public sealed class theOdbcManager : OdbcManager {
    public static theOdbcManager Instance {
      get { return instance; }
    }

    private static readonly theOdbcManager instance =
      new theOdbcManager();

    private theOdbcManager() { }
    
  }
}
