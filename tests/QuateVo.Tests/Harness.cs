using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;

namespace QuateVo.Tests
{
    /// <summary>
    /// Runs the app's code on one UI thread with its own message loop, as the program does.
    /// </summary>
    internal static class Ui
    {
        private static Control marshal;

        private static void Start()
        {
            if (marshal != null)
                return;
            using (ManualResetEvent ready = new ManualResetEvent(false))
            {
                Thread thread = new Thread(() =>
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

        /// <summary>Closes the message boxes shown so far and returns their captions.</summary>
        public static List<string> CloseMessageBoxes()
        {
            return Run(() =>
            {
                List<string> captions = new List<string>();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        captions.Add(f.Text);
                        f.Close();
                    }
                }
                return captions;
            });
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

        /// <summary>A synced device with the inspector logged in, on ScanAsset.</summary>
        public static ScanAsset LoggedIn()
        {
            Synchronise sync = Synced();
            LogIn(sync, Inspector, "inspect1");
            return Device.Top<ScanAsset>();
        }
    }
}
