using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.Code
{
	/// <summary>
	/// Static registry of open screens. The last entry in the list is treated as the top form,
	/// which is shown again whenever another form closes.
	/// </summary>
	public static class FormHelper
	{
		public static long ClientId { get; set; }
		public static long UserId { get; set; }
		public static string EmailAddress { get; set; }
		public static string HandheldId
		{
			get
			{
				// The device id is read once and cached for the life of the process; an empty
				// result is fetched again on the next read.
				if (String.IsNullOrEmpty(_deviceId))
				{
					var deviceId = new UNQDeviceID();
					_deviceId = deviceId.getStringDeviceID();
				}
				return _deviceId;
			}
		}

		private static string _deviceId;
		private static List<QuateVoForm> _forms;

		public static T OpenForm<T>() where T : QuateVoForm
		{
			return OpenForm<T>(true);
		}
		/// <summary>
		/// The show flag is ignored, and the form is always shown before it is registered, unless
		/// it closed itself while it was built (Schedule reopening the saved day).
		/// </summary>
		public static T OpenForm<T>(bool show) where T : QuateVoForm
		{
			T form = null;
			Cursor.Current = Cursors.WaitCursor;

			form = (T)Activator.CreateInstance(typeof(T));
			if (!form.IsDisposed)
			{
				form.Show();

				RegisterForm(form);
			}

			Cursor.Current = Cursors.Default;

			return form;
		}
		public static void RegisterForm(QuateVoForm frm)
		{
			if (_forms == null)
			{
				_forms = new List<QuateVoForm>();
			}

			frm.Closing += new CancelEventHandler(frm_Closing);
			frm.ShowSyncScreen += new EventHandler(frm_ShowSyncScreen);
			_forms.Add(frm);
		}

		private static void frm_ShowSyncScreen(object sender, EventArgs e)
		{
			// Walks from the newest form back to the oldest, closing each one until a form named
			// "Synchronise" is met. That form and everything opened before it stay open.
			for (int i = _forms.Count-1; i >=0; i--)
			{
				if (_forms[i].Name == "Synchronise")
				{
					// Just exit. The sync form is already there.
					return;
				}
				// Close raises Closing, whose handler removes this entry from the list. Iterating
				// downwards keeps the lower indexes valid while that happens.
				_forms[i].Close();
			}
		}

		private static void frm_Closing(object sender, CancelEventArgs e)
		{
			QuateVoForm frmToRemove = sender as QuateVoForm;
			if (frmToRemove != null)
			{
				RemoveForm(frmToRemove); //This is a pretty eager approach - simply removes the form when it is closing.
				DisplayTopForm();
			}
		}

		public static void RemoveForm(QuateVoForm frm)
		{
			// The removal builds a new delegate over the same static method, which matches the one
			// added in RegisterForm, so the handler really is detached.
			frm.Closing -= new CancelEventHandler(frm_Closing);
			frm.ShowSyncScreen -= new EventHandler(frm_ShowSyncScreen);
			_forms.Remove(frm);
		}
		private static void DisplayTopForm()
		{
			if (_forms.Count > 0)
			{
				_forms[_forms.Count - 1].Show();
			}
		}
		public static void CloseForm(string formToClose)
		{
			try
			{
				String frmName;
				int i = 0;
				int formCount = _forms.Count;
				if (formCount > 0)
				{
					// formCount is captured before the loop; the method returns straight after the
					// first Close, so the shrinking list is never indexed again.
					while (i < formCount)
					{
						frmName = _forms[i].Name;
						if (frmName == formToClose)
						{
							(_forms[i]).Close();
							return;
						}
						i++;
					}
				}
			}
			catch (ArgumentOutOfRangeException)
			{
				// If this exception occurs while explicitly closing a form
				// then it's because it's already closed. This should be swallowed. 
			}
		}

		public static QuateVoForm GetStartUpForm()
		{
			QuateVoForm form;

			if (!(com.ralletro.sw.elmelin.data.SettingsData.Default().IsRegistered))
				form = FormHelper.OpenForm<Register>(false);
			else
			{
				form = FormHelper.OpenForm<Synchronise>(false);
			}

			return form;
		}

		public static string GetLocalVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		/// <summary>
		/// Displays the exception message and logs some stuff.
		/// </summary>
		/// <param name="exceptionObject">This can be an actual <see cref="Exception"/> so you don't have to cast</param>
		public static void HandleError(object exceptionObject)
		{
			// A TargetInvocationException is unwrapped one level, so the log and the message show
			// the real cause. Logging failures are swallowed so the message box still appears.
			var ex = exceptionObject as Exception;
			var exType = exceptionObject.GetType().FullName;
			var message = String.Empty;

			try
			{
				Logger.Log(Logger.LogLevel.Error, "An Unhandled Exception has occured");

				if (ex != null)
				{
					if (ex is TargetInvocationException && ex.InnerException != null)
					{
						ex = ex.InnerException;
					}
					Logger.Log(ex);
				}
				else
				{
					Logger.Log(Logger.LogLevel.Error, String.Format("Exception throw was type \"{0}\"", exType));
				}
			}
			catch (Exception) { }

			if (ex != null)
			{
				if (!String.IsNullOrEmpty(ex.Message))
				{
					message = ex.Message;
				}
				else
				{
					message = ex.GetType().Name;
				}
			}
			else
			{
				message = String.Format("Exception Type: {0}", exType);
			}

            MessageBox.Show(message, "There has been an error");
			Cursor.Current = Cursors.Default;
		}
	}
}
