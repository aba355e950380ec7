using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;

namespace Cyteren.Install {
  /// <summary>
  /// Creates the event log with its source on install; uninstall removes the source and, as
  /// UninstallLog says, the log.
  /// </summary>
  public class EventLogInstaller : Installer {

    public string Log { get; set; }
    public string Source { get; set; }
    public long MaximumKilobytes { get; set; }
    public int MinimumRetentionDays { get; set; }
    public OverflowAction OverflowAction { get; set; }
    public UninstallAction UninstallLog { get; set; }

    public override void Install( IDictionary stateSaver ) {
      base.Install( stateSaver );
      if ( !EventLog.SourceExists( Source ) ) {
        EventLog.CreateEventSource( Source, Log );
      }
      using ( EventLog log = new EventLog( Log ) ) {
        // Mono's local event log keeps no size or overflow policy and throws NotSupportedException.
        try {
          log.MaximumKilobytes = MaximumKilobytes;
          log.ModifyOverflowPolicy( OverflowAction, MinimumRetentionDays );
        }
        catch ( NotSupportedException ) {
        }
      }
    }

    public override void Uninstall( IDictionary savedState ) {
      base.Uninstall( savedState );
      if ( EventLog.SourceExists( Source ) ) {
        EventLog.DeleteEventSource( Source );
      }
      if ( UninstallLog == UninstallAction.Remove && EventLog.Exists( Log ) ) {
        EventLog.Delete( Log );
      }
    }
  }
}
