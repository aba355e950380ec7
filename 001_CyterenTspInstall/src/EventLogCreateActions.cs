/*
 * Installer that install tooling finds through RunInstaller and runs; it holds one child event log
 * installer, configured and added when constructed.
 */
using System.Configuration.Install;
using System.Diagnostics;
using Cyteren.Install;

namespace Cyteren.Tsp.Install {
  [System.ComponentModel.RunInstaller( true )]
  public partial class EventLogCreateActions : Installer {

    public EventLogCreateActions() {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing ) {
      base.Dispose( disposing );
    }

    private void InitializeComponent() {
      eventLogInstaller = new Cyteren.Install.EventLogInstaller();
      // 
      // eventLogInstaller
      // 
      this.eventLogInstaller.Log = "CYTEREN";
      this.eventLogInstaller.MaximumKilobytes = 4096;
      this.eventLogInstaller.MinimumRetentionDays = 7;
      this.eventLogInstaller.OverflowAction = System.Diagnostics.OverflowAction.OverwriteOlder;
      this.eventLogInstaller.Source = "TSP";
      this.eventLogInstaller.UninstallLog = System.Configuration.Install.UninstallAction.NoAction;
      Installers.AddRange( new Installer[] {
        this.eventLogInstaller} );
    }
  }
}
