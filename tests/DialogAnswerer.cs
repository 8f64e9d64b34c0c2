using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace GetIconFromAPL.Tests
{
    /// <summary>
    /// Answers the modal windows that a handler opens (under Mono, message boxes and file and folder
    /// dialogs are forms) from a timer on the test's thread: each window gets the next answer in
    /// turn, and one that finds none left is cancelled, so a test never hangs.
    /// </summary>
    sealed class DialogAnswerer : IDisposable
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        readonly Queue<Action<Form>> m_Answers = new Queue<Action<Form>>();
        readonly List<Form> m_Answered = new List<Form>();
        readonly Timer m_Timer = new Timer();

        /// <summary>Caption and text of each message box answered, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>Windows that found no answer left.</summary>
        public int Unexpected;

        public DialogAnswerer()
        {
            m_Timer.Interval = 50;
            m_Timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && form.Visible && !m_Answered.Contains(form))
                    {
                        m_Answered.Add(form);
                        if (m_Answers.Count > 0)
                        {
                            m_Answers.Dequeue()(form);
                        }
                        else
                        {
                            Unexpected++;
                            form.DialogResult = DialogResult.Cancel;
                        }
                        return;
                    }
                }
            };
            m_Timer.Start();
        }

        /// <summary>Presses a message box's button, keeping its caption and text.</summary>
        public DialogAnswerer Press(DialogResult result)
        {
            m_Answers.Enqueue(form =>
            {
                Messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", Private).GetValue(form));
                form.DialogResult = result;
            });
            return this;
        }

        /// <summary>Chooses these files in a file dialog, or this folder in a folder dialog, then OK.</summary>
        public DialogAnswerer Choose(params string[] paths)
        {
            m_Answers.Enqueue(form =>
            {
                object dialog = form.GetType().GetField("owner", Private).GetValue(form);
                if (dialog is FolderBrowserDialog)
                {
                    ((FolderBrowserDialog)dialog).SelectedPath = paths[0];
                    ((IButtonControl)form.AcceptButton).PerformClick();
                    return;
                }
                Field<ComboBox>(dialog, "fileNameComboBox").Text = "\"" + string.Join("\" \"", paths) + "\"";
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
            return this;
        }

        /// <summary>Answers left unused.</summary>
        public int Pending
        {
            get { return m_Answers.Count; }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
