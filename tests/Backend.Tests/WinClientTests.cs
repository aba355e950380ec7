using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Cyteren.WinClient;
using Cyteren.WinClient.Forms;
using Cyteren.WinClient.Settings;
using de.cyteren.integration.uci.net.v21.client;
using de.cyteren.integration.uci.net.v21.remoting.server;
using de.cyteren.integration.uci.v21.client;
using Microsoft.Win32;
using ucpserver;
using Xunit;

namespace Backend.Tests
{
	/// <summary>
	/// The tray client (003) through MainForm's own handlers, on a UI thread of the tests, with its settings in a
	/// temporary XDG_CONFIG_HOME (Mono's ApplicationData) and the UCP server stand-in of UciControllerTests
	/// (Prosody, account test/test). Needs an X display (DISPLAY, e.g. Xvfb :99); the autostart entry goes to
	/// Mono's registry under ~/.mono/registry and is put back afterwards.
	/// </summary>
	[Collection("Prosody")]
	public class WinClientTests : IDisposable
	{
		/// <summary>
		/// Per-user autostart key; the client's entry is the value named after
		/// AssemblyConstants.PRODUCT_NAME.
		/// </summary>
		private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
		/// <summary>
		/// Host and port come from the environment; a non-numeric XMPP_PORT makes int.Parse throw
		/// when the type is initialised.
		/// </summary>
		private static readonly string Host = Environment.GetEnvironmentVariable("XMPP_HOST") ?? "localhost";
		private static readonly int Port = int.Parse(Environment.GetEnvironmentVariable("XMPP_PORT") ?? "15222");
		/// <summary>
		/// Upper bound for every wait of the harness: form creation and closing, dialog and balloon
		/// polling.
		/// </summary>
		private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

		/// <summary>
		/// A new folder name per test instance, so settings saved by one test are never read by
		/// another.
		/// </summary>
		private readonly string configHome = Path.Combine(Path.GetTempPath(), "winclient-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Both values are captured before the constructor changes anything; previousAutostart is
		/// null when the key or value is absent, and Dispose then deletes the value.
		/// </summary>
		private readonly string previousConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		private readonly object previousAutostart = Registry.CurrentUser.OpenSubKey(RunKey)?.GetValue(AssemblyConstants.PRODUCT_NAME);
		/// <summary>
		/// Every client this test started, so that Dispose can close it even after a failed
		/// assertion.
		/// </summary>
		private readonly List<Client> clients = new List<Client>();

		public WinClientTests()
		{
			// Set before ResetSettings, so the next read of ConfigSettings.CurrentSettings loads
			// from the new folder rather than from the cache.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
			ResetSettings();
		}

		public void Dispose()
		{
			// Closing clients inside try lets the finally block restore the environment and
			// registry even when a client fails to quit.
			try
			{
				foreach (Client client in clients)
					client.Close();
			}
			finally
			{
				// Cleared again so that no later test sees settings cached from this folder.
				ResetSettings();
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previousConfigHome);
				if (Directory.Exists(configHome))
					Directory.Delete(configHome, true);
				// CreateSubKey opens the key or creates it; DeleteValue with false does not throw
				// when no value exists.
				using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RunKey))
				{
					if (previousAutostart == null)
						run.DeleteValue(AssemblyConstants.PRODUCT_NAME, false);
					else
						run.SetValue(AssemblyConstants.PRODUCT_NAME, previousAutostart);
				}
			}
		}

		// Harness: the client's UI thread, its private members, its dialogs and balloons.

		/// <summary>
		/// One UI thread for every client of the test run: under Mono 6.8, Application.ExitThread did not end the
		/// message loop of a second UI thread in the same process, so a thread per client would stay behind. Mono's
		/// WindowsFormsSynchronizationContext, through which the UCI events reach MainForm, posts to one control of
		/// the process, made by the first thread that created a control (in a test run maybe another test's thread
		/// without a message loop); it is pointed at this thread.
		/// </summary>
		internal static readonly Lazy<Control> UiThread = new Lazy<Control>(() =>
		{
			// invoker is written on the new thread and read only after ready.Wait returns, so the
			// event orders the write before the read.
			Control invoker = null;
			ManualResetEventSlim ready = new ManualResetEventSlim();
			Thread thread = new Thread(() =>
			{
				invoker = new Control();
				// Forcing the handle binds the control to this thread, so every BeginInvoke or
				// Invoke through it runs here.
				invoker.CreateControl();
				typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, invoker);
				// Signalled before Application.Run, which blocks for the life of the thread.
				ready.Set();
				// A message loop with no form runs until the process ends; IsBackground keeps it
				// from holding the test process open.
				Application.Run();
			}) { IsBackground = true };
			// Windows Forms dialogs expect a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.Wait();
			return invoker;
		});

		/// <summary>
		/// Wraps one MainForm on the shared UI thread; created is set whether construction
		/// succeeded or threw, closed when the form fires FormClosed, and both are waited on with
		/// the Wait bound.
		/// </summary>
		private sealed class Client
		{
			private readonly ManualResetEventSlim created = new ManualResetEventSlim(), closed = new ManualResetEventSlim();
			/// <summary>
			/// Written on the UI thread and read by Started only after created has been set.
			/// </summary>
			private Exception failure;
			internal MainForm Form;

			/// <summary>Creates the main form as Program.Main does; its constructor may wait in a dialog.</summary>
			internal Client()
			{
				// Posted rather than invoked, so the test thread returns at once and can answer a
				// dialog the constructor shows, through WaitForDialog and Answer.
				UiThread.Value.BeginInvoke((Action)(() =>
				{
					try
					{
						Form = new MainForm();
						// Quit and Close wait on this event.
						Form.FormClosed += (sender, e) => closed.Set();
					}
					catch (Exception e)
					{
						failure = e;
					}
					finally
					{
						// In finally so that Started does not wait the full bound when the
						// constructor throws.
						created.Set();
					}
				}));
			}

			/// <summary>
			/// Call only after any dialog of the constructor has been answered; until then created
			/// stays unset and the assertion fails after Wait.
			/// </summary>
			internal Client Started()
			{
				Assert.True(created.Wait(Wait), "the main form was not created");
				Assert.Null(failure);
				return this;
			}

			/// <summary>
			/// Runs synchronously on the UI thread and returns the value; Form must be set, so
			/// Started comes first.
			/// </summary>
			internal T On<T>(Func<T> function) => (T)Form.Invoke(function);

			internal void On(Action action) => Form.Invoke(action);

			internal T Field<T>(string name) => On(() => Get<T>(Form, name));

			/// <summary>
			/// params lets callers pass sender and EventArgs, or the single dictionary that the UCI
			/// event handlers take.
			/// </summary>
			internal void Handler(string name, params object[] arguments) =>
				On(() => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, arguments));

			/// <summary>For handlers that open a modal dialog.</summary>
			internal void HandlerLater(string name) =>
				Form.BeginInvoke((Action)(() => typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty })));

			/// <summary>
			/// The quick-dial menu item being enabled stands for the connected state; tests poll it
			/// through WaitUntil.
			/// </summary>
			internal bool Connected() => Field<ToolStripMenuItem>("quickDialToolStripMenuItem").Enabled;

			/// <summary>
			/// Icons are compared by one sampled pixel colour, not by reference.
			/// </summary>
			internal Color TrayIcon() => On(() => Pixel(Get<NotifyIcon>(Form, "trayIcon").Icon));

			internal void Quit()
			{
				Handler("quitToolStripMenuItem_Click", null, EventArgs.Empty);
				Assert.True(closed.Wait(Wait), "the client did not close");
			}

			/// <summary>After a failed test: open dialogs are cancelled, then the client quits.</summary>
			internal void Close()
			{
				// Modal dialogs are cancelled first so that the UI thread gets back to its loop
				// and the Form.Invoke in Quit can run.
				foreach (Form form in OpenForms().Where(form => form.Modal))
					form.Invoke((Action)(() => form.DialogResult = DialogResult.Cancel));
				// The created wait skips clients whose construction never finished, Form is null
				// after a constructor exception, and a set closed means Quit already ran.
				if (created.Wait(Wait) && Form != null && !closed.IsSet)
					Quit();
			}
		}

		private Client Start()
		{
			// Leftover balloons are closed so that WaitForBalloon's Single sees only the balloon
			// of this client.
			CloseBalloons();
			Client client = new Client();
			// Registered before any assertion, so Dispose closes the client whatever happens next.
			clients.Add(client);
			return client;
		}

		/// <summary>
		/// GetField with NonPublic and Instance finds only fields declared on the runtime type
		/// itself; a wrong name gives null and then a NullReferenceException.
		/// </summary>
		private static T Get<T>(object target, string name) =>
			(T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

		/// <summary>
		/// The generated resources class exposes its entries as non-public static properties;
		/// strings and icons come back as object and the caller casts them.
		/// </summary>
		private static object Resource(string name) =>
			typeof(MainForm).Assembly.GetType("Cyteren.WinClient.Properties.Resources").GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

		private static Color Pixel(Icon icon)
		{
			// ToBitmap yields a new bitmap, disposed after one fixed pixel is read.
			using (Bitmap bitmap = icon.ToBitmap())
				return bitmap.GetPixel(8, 8);
		}

		private static void WaitUntil(Func<bool> condition, string what)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// The condition is tested before any sleep, so a condition already true returns at
			// once; otherwise it is polled every 50 ms until Wait has elapsed.
			while (!condition())
			{
				Assert.True(watch.Elapsed < Wait, what);
				Thread.Sleep(50);
			}
		}

		private static Form[] OpenForms()
		{
			while (true)
			{
				try
				{
					// Copies the collection so callers iterate a snapshot.
					return Application.OpenForms.Cast<Form>().ToArray();
				}
				catch (InvalidOperationException)
				{
					// The UI thread changed the collection meanwhile.
				}
			}
		}

		private static Form WaitForDialog(string typeName)
		{
			Form dialog = null;
			// Matched by type name, since the tests name dialog types of Mono's own implementation
			// as strings; a handle and visibility are required so that Invoke on the dialog can
			// run and its controls exist.
			WaitUntil(() => (dialog = OpenForms().FirstOrDefault(form => form.GetType().Name == typeName && form.IsHandleCreated && form.Visible)) != null, typeName + " did not open");
			return dialog;
		}

		/// <summary>
		/// Runs the action on the thread that owns the given form, which for dialogs is the shared
		/// UI thread.
		/// </summary>
		private static void On(Form form, Action action) => form.Invoke(action);

		private static T On<T>(Form form, Func<T> function) => (T)form.Invoke(function);

		/// <summary>Answers the open message box; returns its text.</summary>
		private static string Answer(DialogResult answer)
		{
			Form box = WaitForDialog("MessageBoxForm");
			// Read before answering, because setting DialogResult closes the box.
			string text = Get<string>(box, "msgbox_text");
			On(box, () => box.DialogResult = answer);
			return text;
		}

		/// <summary>Open balloons as title and text (Mono shows each as a window).</summary>
		private static Tuple<string, string>[] Balloons() =>
			OpenForms().Where(form => form.GetType().Name == "BalloonWindow").Select(form => Tuple.Create(Get<string>(form, "title"), Get<string>(form, "text"))).ToArray();

		private static void CloseBalloons()
		{
			foreach (Form balloon in OpenForms().Where(form => form.GetType().Name == "BalloonWindow"))
				On(balloon, balloon.Close);
			// Close is asynchronous for the caller's purposes; the wait ensures the windows are
			// gone before the next balloon is awaited.
			WaitUntil(() => Balloons().Length == 0, "balloons stay open");
		}

		private static Tuple<string, string> WaitForBalloon()
		{
			WaitUntil(() => Balloons().Length > 0, "no balloon");
			// Single fails the test if more than one balloon is open.
			return Balloons().Single();
		}

		private static void ResetSettings() =>
			typeof(ConfigSettings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

		private static string ConfigFile =>
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CYTEREN Client\\Config.xml");

		/// <summary>Saved settings of account test on the stand-in's Prosody, as the settings dialog leaves them.</summary>
		private static void Configure(string password, int port = 0)
		{
			// Saved and then dropped from the cache, so the client loads it from the file; port 0
			// means the default Port, and a null password leaves none saved.
			ConfigSettings settings = ConfigSettings.CurrentSettings;
			settings.HostAddress = Host;
			settings.HostPort = port == 0 ? Port : port;
			settings.LoginId = "test";
			settings.LoginPassword = password;
			ConfigSettings.SaveCurrentSettings();
			ResetSettings();
		}

		private Client StartConnected()
		{
			Configure("test");
			Client client = Start().Started();
			WaitUntil(client.Connected, "not connected");
			return client;
		}

		private static void FillConnectionTab(Form dialog, int port)
		{
			// Sets host, port and user only; the password field stays as the caller leaves it.
			On(dialog, () =>
			{
				Get<TextBox>(dialog, "txtBoxNetworkHost").Text = Host;
				Get<TextBox>(dialog, "txtBoxServerPort").Text = port.ToString();
				Get<TextBox>(dialog, "txtBoxUserName").Text = "test";
			});
		}

		// Jobs.

		[Fact]
		public void FirstStartWelcomesAndTheSettingsDialogSavesConfigAndAutostart()
		{
			// Settings of the previous version: taken over at the first start, then removed.
			string oldFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CYTEREN Client", "Settings.xml");
			// Writes settings in the older MainSettings format through XmlSerializer, for the
			// first start to take over.
			Directory.CreateDirectory(Path.GetDirectoryName(oldFile));
			using (StreamWriter writer = File.CreateText(oldFile))
				new XmlSerializer(typeof(MainSettings)).Serialize(writer, new MainSettings { userSett = new UserSettings { UserName = "test", CallNotification = false, Hotkey = 0 }, serverSett = new ServerSettings() });

			Client client = Start();
			// Yes to the welcome box leads to the settings dialog, still inside the MainForm
			// constructor.
			Assert.StartsWith("Welcome", Answer(DialogResult.Yes));
			Form dialog = WaitForDialog("SettingsDialog");
			Assert.Equal("test", On(dialog, () => Get<TextBox>(dialog, "txtBoxUserName").Text));
			// The connection tab must be the one preselected.
			Assert.Same(Get<TabPage>(dialog, "tabPageConnection"), On(dialog, () => Get<TabControl>(dialog, "tabCtrlSettings").SelectedTab));
			// Port 1 refuses at once: the connection attempt after saving fails quickly.
			FillConnectionTab(dialog, 1);
			// Posted rather than invoked: checking the box opens a message box, and an Invoke
			// would not return until Answer below confirms it.
			dialog.BeginInvoke((Action)(() => Get<CheckBox>(dialog, "chkBoxSavePW").Checked = true));
			Answer(DialogResult.Yes);
			On(dialog, () =>
			{
				Get<TextBox>(dialog, "txtBoxUserPW").Text = "secret";
				Get<CheckBox>(dialog, "chkAutoStartFolder").Checked = true;
				// OK saves the settings and lets the constructor finish, after which Started
				// succeeds.
				Get<Button>(dialog, "buttonOK").PerformClick();
			});
			client.Started();

			// The grey icon, because the attempt on port 1 fails.
			Assert.Equal(Pixel((Icon)Resource("icon_tray_grey")), client.TrayIcon());
			Assert.True(client.Field<NotifyIcon>("trayIcon").Visible);
			Assert.False(File.Exists(oldFile));
			string config = File.ReadAllText(ConfigFile);
			Assert.Contains("<HostPort>1</HostPort>", config);
			// The notification setting carried over from the older file.
			Assert.Contains("<ShowCallNotification>false</ShowCallNotification>", config);
			// A hotkey in none of the dialog's entries is kept.
			Assert.Contains("<Hotkey>0</Hotkey>", config);
			// The password is stored under LoginSecret and never as plain text; reloading after
			// ResetSettings gives it back.
			Assert.Contains("<LoginSecret>", config);
			Assert.DoesNotContain("secret<", config);
			ResetSettings();
			Assert.Equal("secret", ConfigSettings.CurrentSettings.LoginPassword);
			UserSettings withPassword = new UserSettings { UserPassword = "secret" };
			// The UserSettings copy constructor keeps the password.
			Assert.Equal("secret", new UserSettings(ref withPassword).UserPassword);
			using (RegistryKey run = Registry.CurrentUser.OpenSubKey(RunKey))
				Assert.NotNull(run.GetValue(AssemblyConstants.PRODUCT_NAME));
			client.Quit();
		}

		[Fact]
		public void LoginDialogAsksForAMissingPasswordAndSavesIt_SavedPasswordLogsIn()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				// With no saved password the constructor shows the login dialog.
				Configure(null);
				Client client = Start();
				Form login = WaitForDialog("LoginDialog");
				On(login, () =>
				{
					Get<TextBox>(login, "passwordTextBox").Text = "test";
					Get<CheckBox>(login, "savePasswordCheckBox").Checked = true;
					// Setting DialogResult closes the login dialog and lets the constructor go on
					// connecting.
					login.DialogResult = DialogResult.OK;
				});
				client.Started();
				WaitUntil(client.Connected, "not connected");
				Assert.Equal(Pixel((Icon)Resource("icon_tray")), client.TrayIcon());
				client.Quit();

				// Reloaded from the file to prove the password was saved, then cleared again so
				// the second client loads it itself.
				ResetSettings();
				Assert.Equal("test", ConfigSettings.CurrentSettings.LoginPassword);
				ResetSettings();
				client = Start().Started();
				WaitUntil(client.Connected, "not connected with the saved password");
				client.Quit();
			}
			finally
			{
				standIn.stop();
			}
		}

		[Fact]
		public void WrongPasswordShowsTheAuthenticationBalloon()
		{
			Configure("wrong");
			Client client = Start().Started();
			// Title and text are taken from the client's resources rather than written out.
			Assert.Equal(Tuple.Create((string)Resource("Forms_MainForm_TrayIcon_ToolTip_Error"), (string)Resource("Forms_MainForm_AuthenticationFailed_Text")), WaitForBalloon());
			Assert.False(client.Connected());
			client.Quit();
		}

		[Fact]
		public void PortChangedInTheSettingsReconnects()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				// Port 1 first, so the first attempt fails with the network-failure balloon.
				Configure("test", 1);
				Client client = Start().Started();
				Assert.Equal((string)Resource("Forms_MainForm_NetworkFailureLogin"), WaitForBalloon().Item2);
				// Posted, because the handler shows the settings dialog modally.
				client.HandlerLater("settingsToolStripMenuItem_Click");
				Form dialog = WaitForDialog("SettingsDialog");
				FillConnectionTab(dialog, Port);
				On(dialog, () => Get<Button>(dialog, "buttonOK").PerformClick());
				WaitUntil(client.Connected, "not reconnected");
				client.Quit();
			}
			finally
			{
				standIn.stop();
			}
		}

		[Fact]
		public void QuickDialPlacesTheTypedNumberAndNothingWhenEmpty()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				Client client = StartConnected();
				BlockingCollection<IDictionary<string, object>> callStates = new BlockingCollection<IDictionary<string, object>>();
				// Subscribed on the UI thread; each call-state dictionary lands in the collection
				// for the test thread to take.
				client.On(() => Get<UciService>(client.Form, "uciService").ReceiveCallState += callStates.Add);
				ToolStripTextBox number = client.Field<ToolStripTextBox>("quickDialToolStripTextBox");
				KeyPressEventArgs enter = new KeyPressEventArgs('\r');
				// Enter in an empty box: the key press is handled but, as checked below, no call
				// is placed.
				client.Handler("quickDialToolStripTextBox_KeyPress", null, enter);
				Assert.True(enter.Handled);
				client.On(() => number.Text = "0301234567");
				// The same handler with a number, then the menu item with a second number.
				client.Handler("quickDialToolStripTextBox_KeyPress", null, new KeyPressEventArgs('\r'));
				client.On(() => number.Text = "0307654321");
				client.Handler("destinationToolStripMenuItem_Click", null, EventArgs.Empty);

				// The empty number went first: had it placed a call, that call would be reported first. Both calls
				// are let reach CONNECTED, so that the stand-in has no event left for the client when it quits.
				List<string> called = new List<string>();
				// Runs until both calls report CONNECTED, collecting the numbers of REQUESTED
				// states on the way.
				for (int connected = 0; connected < 2;)
				{
					IDictionary<string, object> state = UciControllerTests.Take(callStates);
					if ((string)state["state"] == "REQUESTED")
						called.Add((string)state["calledNumber"]);
					else if ((string)state["state"] == "CONNECTED")
						connected++;
				}
				Assert.Equal(new[] { "0301234567", "0307654321" }, called);
				client.Quit();
			}
			finally
			{
				standIn.stop();
			}
		}

		[Fact]
		public void IncomingCallAndFaxResultsShowBalloonsWhileTheirSettingIsOn()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				Client client = StartConnected();
				string title = (string)Resource("Forms_MainForm_IncomingCall_Title");
				standIn.execute("ring test 0409876543");
				Tuple<string, string> balloon = WaitForBalloon();
				Assert.Equal(title, balloon.Item1);
				Assert.Contains("0409876543", balloon.Item2);
				Assert.Contains("301", balloon.Item2);

				foreach (string state in new[] { "SENT", "FAILED", "NOANSWER", "BUSY", "NOFILE" })
				{
					CloseBalloons();
					client.Handler("uciService_ReceiveFaxState", new Dictionary<string, object> { ["state"] = state });
					// Maps the state to its resource name, e.g. FAILED becomes F plus ailed,
					// FaxState_Failed, and NOANSWER becomes FaxState_NoAnswer.
					string text = (string)Resource("FaxState_" + (state == "NOANSWER" ? "NoAnswer" : state == "NOFILE" ? "NoFile" : state[0] + state.Substring(1).ToLowerInvariant()));
					// Exactly one balloon, with the fax title and that state's text.
					Assert.Equal(new[] { Tuple.Create((string)Resource("FaxState_Title"), text) }, Balloons());
				}

				CloseBalloons();
				// Changed in memory only; the assertion relies on the handlers reading the cached
				// CurrentSettings when an event arrives.
				ConfigSettings.CurrentSettings.ShowFaxNotification = false;
				ConfigSettings.CurrentSettings.ShowCallNotification = false;
				client.Handler("uciService_ReceiveFaxState", new Dictionary<string, object> { ["state"] = "SENT" });
				// A RINGING dictionary with the keys the call-state handler reads, passed straight
				// to it.
				client.Handler("uciService_ReceiveCallState", new Dictionary<string, object> { ["state"] = "RINGING", ["callerNumber"] = "0409876543", ["callerName"] = "", ["calledNumber"] = "301", ["calledName"] = "" });
				Assert.Empty(Balloons());
				client.Quit();
			}
			finally
			{
				standIn.stop();
			}
		}

		[Fact]
		public void AboutDialogShowsTheVersion()
		{
			Client client = Start();
			// No to the welcome box opens no settings dialog, so the constructor finishes.
			Answer(DialogResult.No);
			client.Started();
			// Posted, because the handler shows the dialog modally.
			client.HandlerLater("infoToolStripMenuItem_Click");
			Form about = WaitForDialog("AboutDialog");
			Assert.Equal(AssemblyConstants.VERSION, On(about, () => Get<Label>(about, "labelVersion").Text));
			On(about, () => about.DialogResult = DialogResult.OK);
			client.Quit();
		}

		/// <summary>
		/// Runs the dialer ("CyterenWinClient.exe PlaceCall ...") as its own process; returns its exit code and
		/// the last line it printed (the call id on success).
		/// </summary>
		internal static Tuple<int, string> RunDialer(params string[] arguments)
		{
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CyterenWinClient.exe");
			// Arguments are joined with spaces unquoted, so a caller passes a quoted empty string
			// to give an empty argument.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" PlaceCall " + string.Join(" ", arguments)) { UseShellExecute = false, RedirectStandardOutput = true };
			using (Process process = Process.Start(start))
			{
				// Output is read to its end before waiting, so a full pipe cannot stall the child;
				// the wait then allows 30 seconds.
				string output = process.StandardOutput.ReadToEnd().Trim();
				Assert.True(process.WaitForExit(30000), "the dialer did not end");
				return Tuple.Create(process.ExitCode, output);
			}
		}

		[Fact]
		public void DialerPlacesCallThroughTheRunningClientAndExitsWithItsReturnValue()
		{
			// Exit codes with no client running: once without a number, once with one.
			Assert.Equal(1, RunDialer().Item1);
			Assert.Equal(2, RunDialer("0301234567").Item1);

			Client client = Start();
			Answer(DialogResult.No);
			client.Started();
			// A client that runs but has never connected.
			Assert.Equal(3, RunDialer("0301234567").Item1);
			client.Quit();

			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				client = StartConnected();
				BlockingCollection<IDictionary<string, object>> callStates = new BlockingCollection<IDictionary<string, object>>();
				client.On(() => Get<UciService>(client.Form, "uciService").ReceiveCallState += callStates.Add);
				Tuple<int, string> dialed = RunDialer("0301234567");
				Assert.Equal(0, dialed.Item1);
				IDictionary<string, object> callState = UciControllerTests.Take(callStates);
				// The id the dialer printed must match the id in the first call-state event, along
				// with the number.
				Assert.Equal(new object[] { dialed.Item2, "0301234567" }, new[] { callState["id"], callState["calledNumber"] });
				// The library's own refusal crosses the IPC and reaches the dialer's log.
				File.Delete("dialer.txt");
				Assert.Equal(4, RunDialer("\"\"").Item1);
				Assert.Contains("destinationNumber=empty", File.ReadAllText("dialer.txt"));
				client.Quit();
			}
			finally
			{
				standIn.stop();
			}
		}

		[Fact]
		public void QuitDisconnectsAndStopsTheIpcService()
		{
			UcpServerStandIn standIn = UciControllerTests.StartStandIn();
			try
			{
				Client client = StartConnected();
				// The proxy is reached through the controller's non-public UciProxy property, on
				// the UI thread.
				UciProxy uciProxy = client.On(() => (UciProxy)typeof(UciController).GetProperty("UciProxy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<UciController>(client.Form, "uciController")));
				Assert.True(uciProxy.getConnectionState());
				client.Quit();
				// After Quit the same proxy reports no connection.
				Assert.False(uciProxy.getConnectionState());
				// The IPC port is free again.
				UciController controller = new UciController();
				// A fresh controller starts and stops its remoting services at once, leaving the
				// port free for later tests.
				controller.StartRemotingServices();
				controller.StopRemotingServices();
			}
			finally
			{
				standIn.stop();
			}
		}
	}
}
