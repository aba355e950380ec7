using System.Collections;
using System.Configuration.Install;

namespace Cyteren.Tsp.Install {
  /// <summary>
  /// Mono's Installer base runs none of the nested Installers, so Install and Uninstall hand the
  /// call on to each of them. Where the base already does (.NET), the second call finds the source
  /// in place, or already gone, and changes nothing.
  /// </summary>
  public partial class EventLogCreateActions {

    public override void Install( IDictionary stateSaver ) {
      base.Install( stateSaver );
      foreach ( Installer installer in Installers ) {
        installer.Install( stateSaver );
      }
    }

    public override void Uninstall( IDictionary savedState ) {
      base.Uninstall( savedState );
      foreach ( Installer installer in Installers ) {
        installer.Uninstall( savedState );
      }
    }
  }
}
