/*
 * Tests the event log install actions against a throwaway Mono local event store, with each test
 * instance pointing MONO_EVENTLOG_TYPE at its own temp folder before running Install, and
 * sometimes Uninstall, with one shared state table. Dispose clears the variable and deletes the
 * folder.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using Cyteren.Tsp.Install;
using Xunit;

namespace Backend.Tests
{
    // Runs under Mono, whose local event log keeps each log as a folder under MONO_EVENTLOG_TYPE.
    public class EventLogInstallerTests : IDisposable
    {
        /// <summary>
        /// The GUID in the folder name gives each test instance its own store, so no test sees
        /// another test's logs or sources.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
        readonly EventLogCreateActions actions = new EventLogCreateActions { Context = new InstallContext() };
        readonly Hashtable state = new Hashtable();

        public EventLogInstallerTests()
        {
            // This is set in the constructor, which runs before any EventLog call in the test.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + store);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            if (Directory.Exists(store)) Directory.Delete(store, true);
        }

        [Fact]
        public void InstallCreatesLogWhoseSourceTakesEntries()
        {
            actions.Install(state);
            Assert.Equal("CYTEREN", EventLog.LogNameFromSourceName("TSP", "."));
            EventLog.WriteEntry("TSP", "service started");
            using (EventLog log = new EventLog("CYTEREN"))
                Assert.Equal("service started", log.Entries[log.Entries.Count - 1].Message);
        }

        [Fact]
        public void UninstallRemovesSourceAndKeepsLog()
        {
            actions.Install(state);
            // Uninstall is given the same table that Install was given.
            actions.Uninstall(state);
            Assert.False(EventLog.SourceExists("TSP"));
            Assert.True(EventLog.Exists("CYTEREN"));
        }
    }
}
