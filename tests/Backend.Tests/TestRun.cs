// The WinForms tests must not run beside each other (Mono's libgdiplus is not thread-safe), and the tests
// that start the stand-in, the tray client's IPC service or servers on loopback share process-wide names.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
