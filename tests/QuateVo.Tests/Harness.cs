using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.app.UserControls;
using com.ralletro.sw.elmelin.app.UserControls.SingleDataItems;
using com.ralletro.sw.elmelin.data;

namespace QuateVo.Tests
{
    /// <summary>
    /// Runs the app's code on one UI thread with its own message loop, as the program does.
    /// </summary>
    internal static class Ui
    {
        private static Control marshal;
        private static Thread thread;

        private static void Start()
        {
            if (marshal != null)
                return;
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                thread = new Thread(() =>
                {
                    marshal = new Control();
                    marshal.CreateControl();
                    IntPtr handle = marshal.Handle;
                    ready.Set();
                    Application.Run();
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
        }

        /// <summary>Ends the UI thread's message loop once the tests are done.</summary>
        public static void Stop()
        {
            if (marshal == null)
                return;
            marshal.Invoke(new MethodInvoker(Application.ExitThread));
            thread.Join(5000);
            marshal = null;
        }

        public static T Run<T>(Func<T> action)
        {
            Start();
            T result = default(T);
            Exception error = null;
            marshal.Invoke(new MethodInvoker(() =>
            {
                try { result = action(); }
                catch (Exception e) { error = e; }
            }));
            if (error != null)
                throw new TargetInvocationException(error);
            return result;
        }

        /// <summary>Queues the action on the UI thread without waiting, as a modal dialog needs.</summary>
        public static void Post(Action action)
        {
            Start();
            marshal.BeginInvoke(action);
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return 0; });
        }

        /// <summary>Waits, with the UI thread running, until the condition holds there.</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (Run(condition))
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>Calls a private member, as the control's own event would.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return Run(() => Method(target.GetType(), method).Invoke(target, args));
        }

        public static T Field<T>(object target, string name)
        {
            return (T)FieldInfo(target.GetType(), name).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            FieldInfo(target.GetType(), name).SetValue(target, value);
        }

        public static void SetStatic(Type type, string name, object value)
        {
            FieldInfo(type, name).SetValue(null, value);
        }

        private static MethodInfo Method(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m;
            }
            throw new MissingMethodException(name);
        }

        private static FieldInfo FieldInfo(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(name);
        }

        /// <summary>Closes the message boxes shown so far and returns them as "caption: text".</summary>
        public static List<string> CloseMessageBoxes()
        {
            return Run(() =>
            {
                List<string> captions = new List<string>();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        captions.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                        f.Close();
                    }
                }
                return captions;
            });
        }
    }

    /// <summary>The tests that run the program's screens share its UI thread, stopped at the end.</summary>
    [Xunit.CollectionDefinition("ui")]
    public class UiCollection : Xunit.ICollectionFixture<UiLifetime>
    {
    }

    public class UiLifetime : IDisposable
    {
        public void Dispose()
        {
            Ui.Stop();
        }
    }

    /// <summary>
    /// A handheld as the program sets it up: its own data folder, settings and open screens.
    /// </summary>
    internal static class Device
    {
        static Device()
        {
            Environment.SetEnvironmentVariable("QUATEVO_SYNC_HOST", "localhost");
        }

        /// <summary>A new handheld: empty data folder, default settings, no screens open.</summary>
        public static void Fresh()
        {
            Ui.Run(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is QuateVoForm || f.GetType().Name == "MessageBoxForm")
                        f.Dispose();
            });
            string dir = Path.Combine(Path.GetTempPath(), "quatevo-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("QUATEVO_APPDATA", dir);
            SettingsData.IsRuntime = true;
            Ui.SetStatic(typeof(SettingsData), "_defaultInstance", null);
            Ui.SetStatic(typeof(FormHelper), "_forms", null);
            Ui.SetStatic(typeof(FormHelper), "_deviceId", "TEST" + Guid.NewGuid().ToString("N").ToUpperInvariant());
        }

        /// <summary>A query on the device's client data file, ixrovan.dat.</summary>
        public static System.Data.DataTable Query(string sql)
        {
            return Query("ixrovan.dat", sql);
        }

        /// <summary>How many rows a query finds in the work saved on the device, savedata.dat.</summary>
        public static int Saved(string sql)
        {
            return Query("savedata.dat", sql).Rows.Count;
        }

        private static System.Data.DataTable Query(string dataFile, string sql)
        {
            string file = Path.Combine(Environment.GetEnvironmentVariable("QUATEVO_APPDATA"), "PrivaZo", "ElmeLin", dataFile);
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + file))
            using (var adapter = new System.Data.SQLite.SQLiteDataAdapter(sql, conn))
            {
                var table = new System.Data.DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>The screens open, oldest first.</summary>
        public static List<QuateVoForm> Forms
        {
            get { return Ui.Run(() => new List<QuateVoForm>((List<QuateVoForm>)typeof(FormHelper).GetField("_forms", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) ?? new List<QuateVoForm>())); }
        }

        public static T Top<T>() where T : QuateVoForm
        {
            return Forms.OfType<T>().LastOrDefault();
        }

        /// <summary>The program's text for a key.</summary>
        public static string Text(string key)
        {
            return Ui.Run(() => com.ralletro.sw.elmelin.text.GlobalTextHelper.GetString(key));
        }

        /// <summary>The message box's text for the two keys, as a screen shows it.</summary>
        public static string Text(string titleKey, string bodyKey)
        {
            return Text(titleKey) + ": " + Text(bodyKey);
        }

        /// <summary>The message a screen shows in its message box, or null when none is up.</summary>
        public static string Message(QuateVoForm form)
        {
            return Ui.Run(() =>
            {
                var box = Ui.Field<com.ralletro.sw.elmelin.app.UserControls.Message>(form, "_message");
                return box.Visible ? box.Title + ": " + box.MessageText : null;
            });
        }
    }
}

namespace QuateVo.Tests
{
    /// <summary>The steps a user takes on the start screens, through the screens' own handlers.</summary>
    internal static class Steps
    {
        public const string Inspector = "inspector@harbour.example";

        public static void Type(object form, string textBox, string text)
        {
            Ui.Run(() => Ui.Field<TextBox>(form, textBox).Text = text);
        }

        public static Register RegisterWith(string email, string password, string code)
        {
            Register register = (Register)Ui.Run(() => FormHelper.GetStartUpForm());
            Type(register, "txtEmail", email);
            Type(register, "txtPassword", password);
            Type(register, "txtRegCode", code);
            Type(register, "txtSerial", "Test handheld");
            Ui.Call(register, "picRegister_Click", null, EventArgs.Empty);
            return register;
        }

        /// <summary>Registers, loads the clients and syncs the first one: the Open row is shown.</summary>
        public static Synchronise Synced()
        {
            RegisterWith(Inspector, "inspect1", "QV-7781");
            Synchronise sync = Device.Top<Synchronise>();
            Ui.Call(sync, "picNewClient_Click", null, EventArgs.Empty);
            Ui.Run(() => Ui.Field<ComboBox>(sync, "cboClients").SelectedIndex = 0);
            Ui.Call(sync, "picSync_Click", null, EventArgs.Empty);
            return sync;
        }

        public static void LogIn(Synchronise sync, string email, string password)
        {
            Ui.Call(sync, "picOpen_Click", null, EventArgs.Empty);
            Type(sync, "txtEmail", email);
            Type(sync, "txtPassword", password);
            Ui.Call(sync, "btnLogin_Click", null, EventArgs.Empty);
        }

        /// <summary>A synced device with the user logged in, on ScanAsset.</summary>
        public static ScanAsset LoggedIn(string email = Inspector, string password = "inspect1")
        {
            Synchronise sync = Synced();
            LogIn(sync, email, password);
            return Device.Top<ScanAsset>();
        }

        /// <summary>ScanAsset's Add New, then Location.</summary>
        public static AddLocation OpenAddLocation(ScanAsset scan)
        {
            Ui.Call(scan, "picNew_Click", null, EventArgs.Empty);
            Ui.Call(Device.Top<AddNew>(), "picLocation_Click", null, EventArgs.Empty);
            return Device.Top<AddLocation>();
        }

        /// <summary>Settings, from the top menu of the start screen.</summary>
        public static com.ralletro.sw.elmelin.app.Settings OpenSettings()
        {
            Register start = (Register)Ui.Run(() => FormHelper.GetStartUpForm());
            Ui.Call(Ui.Field<TopMenu>(start, "_topMenu"), "btnSettings_Click", null, EventArgs.Empty);
            return Device.Top<com.ralletro.sw.elmelin.app.Settings>();
        }

        /// <summary>The settings page of a type on the Settings screen.</summary>
        public static T SettingsPage<T>(com.ralletro.sw.elmelin.app.Settings settings)
        {
            return Ui.Run(() => Ui.Field<com.ralletro.sw.elmelin.app.Controls.ListPanel>(settings, "lpSettings").Controls.OfType<T>().Single());
        }

        /// <summary>Keys a barcode on ScanAsset and goes to it.</summary>
        public static void GoTo(ScanAsset scan, string barcode)
        {
            Ui.Run(() => scan.setBarcode(barcode));
            Ui.Call(scan, "picAdd_Click", null, EventArgs.Empty);
        }

        /// <summary>Opens a test from the asset's list, by its name.</summary>
        public static TestForm OpenTest(Asset asset, string testName)
        {
            var row = Ui.Run(() => Ui.Field<List<SingleTest>>(asset, "_testList").First(t => t.Test.TestName == testName));
            Ui.Call(row, "picComplete_Click", null, EventArgs.Empty);
            return (TestForm)Device.Forms.Last();
        }

        public static void Save(QuateVoForm form)
        {
            Ui.Call(form, "btnSave_Click", null, EventArgs.Empty);
        }

        public static void Ok(QuateVoForm form)
        {
            Ui.Call(Ui.Field<object>(form, "_message"), "btnOk_Click", null, EventArgs.Empty);
        }

        /// <summary>Sets a data item's value as the user's edit does.</summary>
        public static void Enter(object owner, string item, string value)
        {
            Ui.Run(() =>
            {
                var dataItem = Ui.Field<DataItem>(owner, item);
                dataItem.DataValue = value;
                dataItem.IsDirty = true;
            });
        }
    }
}
