using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaldaVel;

namespace HpipeCAD.Tests
{
    /// <summary>drives the program as a person would: the main window, private members, and modal dialogs answered when they show</summary>
    static class Ui
    {
        /// <summary>
        /// Private fields are found only on the object's runtime type, not on its base classes.
        /// </summary>
        public static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        /// <summary>
        /// The method is matched by name only, so an overloaded name throws an ambiguous match
        /// exception.
        /// </summary>
        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        /// <summary>
        /// Kept so that MainWindow can unhook answers a test never used.
        /// </summary>
        static readonly List<EventHandler> pending = new List<EventHandler>();

        public static FormMain MainWindow()
        {
            // answers left over from an earlier test would take this test's dialogs
            foreach (var h in pending) Application.Idle -= h;
            pending.Clear();
            var form = new FormMain();
            // Shown and pumped so the window's load handlers have run before a test uses it.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>when the next form matching `match` shows (a dialog, a MessageBox), act on it once</summary>
        public static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            EventHandler h = null;
            h = (s, e) =>
            {
                // Only visible forms are considered; when several match, the one opened last is
                // used.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                // Unhooked before `act`, so the answer runs once even if `act` pumps messages
                // again.
                Application.Idle -= h;
                pending.Remove(h);
                act(f);
            };
            pending.Add(h);
            Application.Idle += h;
        }

        public static void Answer<T>(Action<T> act) where T : Form => Answer(f => f is T, f => act((T)f));

        /// <summary>closes the next MessageBox and gives back its text</summary>
        public static Func<string> AnswerMessage(DialogResult result = DialogResult.OK)
        {
            string text = null;
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = Field<string>(f, "msgbox_text");
                f.DialogResult = result;
            });
            // A getter is returned because the text is only filled in once the box has shown.
            return () => text;
        }
    }
}
