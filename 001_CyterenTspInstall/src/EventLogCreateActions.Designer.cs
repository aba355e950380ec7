namespace Cyteren.Tsp.Install {
  partial class EventLogCreateActions {
    private Cyteren.Install.EventLogInstaller eventLogInstaller;
  }
}
