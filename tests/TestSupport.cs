using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PLCandGTUpDownLoader;

namespace PLCandGTUpDownLoader.Tests
{
    /// <summary>
    /// Drives the real window: creates it as Program.Main does, reads its private parts, pumps its
    /// messages while its worker threads run, and answers the modal message boxes it shows.
    /// </summary>
    internal static class Ui
    {
        public static FPGT_Loader StartWindow()
        {
            bool appRun = false;
            var window = new FPGT_Loader(ref appRun);
            if (!appRun)
                throw new InvalidOperationException("the window did not start");
            window.Show();
            Application.DoEvents();
            return window;
        }

        public static T Get<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static void Set(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) { field.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(target, args);
        }

        /// <summary>Writes a project file as the program saves it.</summary>
        public static void WriteProject(string strPath, object data)
        {
            Call(Activator.CreateInstance(typeof(FPGT_Loader).Assembly.GetType("PLCandGTUpDownLoader.SerializeGTandPLCData")), "WriteDataOnDisk", strPath, data);
        }

        /// <summary>Clicks a menu item or button of the window by its field name.</summary>
        public static void Click(object window, string name)
        {
            object item = Get<object>(window, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
            Application.DoEvents();
        }

        private static readonly System.Resources.ResourceManager s_Resources =
            new System.Resources.ResourceManager("PLCandGTUpDownLoader.Properties.Resources", typeof(FPGT_Loader).Assembly);

        /// <summary>A string of the program's resources (the class is internal).</summary>
        public static string Res(string strName)
        {
            return s_Resources.GetString(strName);
        }

        /// <summary>
        /// Runs answer on the first visible form of the named type that opens within 30 s, on the
        /// form's own thread: the window is inside that form's modal loop meanwhile.
        /// </summary>
        public static void Answer(string strFormType, Action<Form> answer)
        {
            new Thread(() =>
            {
                for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(20))
                {
                    Form form = null;
                    try { form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == strFormType && f.Visible); }
                    catch (InvalidOperationException) { }
                    if (form != null)
                    {
                        Thread.Sleep(100);
                        form.BeginInvoke((MethodInvoker)delegate { answer(form); });
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Answers the window's next open or save dialog as a user does: types the path into the
        /// file name box of Mono's file dialog and presses its Open/Save button.
        /// </summary>
        public static void AnswerFileDialog(FPGT_Loader window, string strDialog, string strPath)
        {
            FileDialog dialog = Get<FileDialog>(window, strDialog);
            // Mono's dialog otherwise opens in the folder it used last, which may be gone.
            dialog.InitialDirectory = Path.GetDirectoryName(strPath);
            new Thread(() =>
            {
                Form form;
                for (DateTime end = DateTime.Now.AddSeconds(30); (form = Get<Form>(dialog, "form")) == null || !form.Visible; Thread.Sleep(20))
                    if (DateTime.Now > end)
                        return;
                form.BeginInvoke((MethodInvoker)delegate
                {
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = strPath;
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                });
            }) { IsBackground = true }.Start();
        }

        /// <summary>Clicks a menu item or button and waits until the worker thread it starts has ended.</summary>
        public static void Run(FPGT_Loader window, string strItem, string strThreadField)
        {
            Click(window, strItem);
            WaitForThread(window, strThreadField);
        }

        public static GT_UpDownTransfer GTData(FPGT_Loader window)
        {
            return Get<GT_Loader>(window, "m_GT_Loader").m_Data;
        }

        public static PLC_UpDownTransfer PLCData(FPGT_Loader window)
        {
            return Get<PLC_Loader>(window, "m_PLC_Loader").m_Data;
        }

        /// <summary>Pumps the window's messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 60000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("condition not reached");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Pumps messages until the window's worker thread in the named field has ended.</summary>
        public static void WaitForThread(object window, string threadField, int timeoutMs = 120000)
        {
            WaitFor(() => { var t = Get<Thread>(window, threadField); return t == null || !t.IsAlive; }, timeoutMs);
            Application.DoEvents();
        }
    }

    /// <summary>
    /// Answers every modal message box shown while it is alive, from any thread, with the next
    /// answer in its list (the last answer repeats), and records each box's text. The stand-in's
    /// communication settings dialog (shown after a failed port open) is closed with Cancel.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        private readonly Queue<DialogResult> m_answers;
        private DialogResult m_last;
        private readonly Thread m_watcher;
        private volatile bool m_stop;
        public readonly List<string> Texts = new List<string>();
        /// <summary>Runs on the watcher's thread before each box is answered.</summary>
        public Action BeforeAnswer;

        public MessageBoxes(params DialogResult[] answers)
        {
            m_answers = new Queue<DialogResult>(answers);
            m_last = answers.Length > 0 ? answers[answers.Length - 1] : DialogResult.OK;
            m_watcher = new Thread(Watch) { IsBackground = true };
            m_watcher.Start();
        }

        private void Watch()
        {
            var answered = new HashSet<Form>();
            while (!m_stop)
            {
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { Thread.Sleep(20); continue; }
                foreach (Form form in forms)
                {
                    bool bSettings = form.GetType().Name == "ParameterDialog";
                    if ((form.GetType().Name != "MessageBoxForm" && !bSettings) || answered.Contains(form) || !form.Visible)
                        continue;
                    answered.Add(form);
                    DialogResult answer;
                    lock (Texts)
                    {
                        Texts.Add(form.Text + ": " + (GetMessage(form) ?? ""));
                        answer = bSettings ? DialogResult.Cancel : m_answers.Count > 0 ? m_answers.Dequeue() : m_last;
                    }
                    if (BeforeAnswer != null)
                        BeforeAnswer();
                    Form target = form;
                    target.BeginInvoke((MethodInvoker)delegate { target.DialogResult = answer; });
                }
                Thread.Sleep(20);
            }
        }

        private static string GetMessage(Form form)
        {
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (field.FieldType == typeof(string) && field.Name.Contains("text"))
                    return (string)field.GetValue(form);
            return null;
        }

        public string All
        {
            get { lock (Texts) return string.Join("\n", Texts); }
        }

        public void Dispose()
        {
            m_stop = true;
            m_watcher.Join();
        }
    }
}
