using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace PowerLoggerWin.Tests
{
    /// <summary>
    /// Drives TopAppForm and its dialogs the way the program joins them: private handlers and
    /// fields are reached by reflection, and modal dialogs are answered from a timer.
    /// </summary>
    internal static class Driver
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>A handler's (sender, EventArgs) call.</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static string StubFile(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "stubs", "usb", name);
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "plw-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Starts the main window from the settings saved so far (Program.Main's form).</summary>
        public static TopAppForm Start()
        {
            TopAppForm form = new TopAppForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>File > ファイルから開く with the path typed into the file dialog.</summary>
        public static void Open(TopAppForm form, string path)
        {
            ChooseFile(form, "menuOpenFromFile_Click", path);
            // The graph is drawn, which lays out the axes that the mouse handlers look up.
            Get<PictureBox>(form, "pictureBoxGraphArea").Refresh();
        }

        /// <summary>
        /// Runs a handler that shows a file dialog, and answers it with the path typed into its
        /// file name box, as a user does.
        /// </summary>
        public static void ChooseFile(TopAppForm form, string handler, string path)
        {
            Answer<FileDialog>(dlg =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(dlg)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(dlg)).PerformClick();
            }, () => Click(form, handler));
        }

        /// <summary>
        /// Runs a handler that shows a modal dialog of type T; answer is called with the dialog
        /// once it is up and must close it. Any other dialog that comes up after it, such as an
        /// error box, is closed and fails the test.
        /// </summary>
        public static void Answer<T>(Action<T> answer, Action show) where T : class
        {
            Exception failure = null;
            Form answered = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && f != answered).ToList())
                {
                    if (answered == null && (form is T || Owner(form) is T))
                    {
                        answered = form;
                        try
                        {
                            answer((form as T) ?? (T)Owner(form));
                        }
                        catch (Exception ex)
                        {
                            failure = ex;
                            form.Close();
                        }
                    }
                    else if (answered != null)
                    {
                        failure = failure ?? new AssertionException("unexpected dialog: " + form.Text);
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                show();
            }
            finally
            {
                timer.Dispose();
            }
            if (failure != null)
            {
                throw failure;
            }
            Assert.IsNotNull(answered, typeof(T).Name + " was shown");
        }

        /// <summary>The common dialog that Mono's dialog form stands for.</summary>
        private static object Owner(Form form)
        {
            FieldInfo owner = form.GetType().GetField("owner", Members);
            return owner == null ? null : owner.GetValue(form);
        }

        /// <summary>The form that shows a common dialog.</summary>
        public static Form DialogForm(CommonDialog dialog)
        {
            return Application.OpenForms.Cast<Form>().Last(f => Owner(f) == dialog);
        }

        /// <summary>Clicks OK on a common dialog's form.</summary>
        public static void PressOK(CommonDialog dialog)
        {
            FindButton(DialogForm(dialog), "OK").PerformClick();
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T;
                if (found != null && match(found))
                {
                    return found;
                }
                found = Find(control, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        private static Button FindButton(Control parent, string text)
        {
            Button button = Find<Button>(parent, b => b.Text == text);
            Assert.IsNotNull(button, "button " + text);
            return button;
        }
    }

    /// <summary>
    /// Each test starts from the default settings, as on a first start, and leaves no window
    /// open.
    /// </summary>
    public abstract class FormTests
    {
        [SetUp]
        public void StartFromDefaultSettings()
        {
            Properties.Settings.Default.Reset();
        }

        [TearDown]
        public void CloseWindows()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }
    }
}
