namespace UserCmdTester.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    // Forms share one display, so the tests run one at a time.
    [CollectionDefinition("form", DisableParallelization = true)]
    public class FormCollection
    {
    }

    /// <summary>
    /// Shows a FormMain and reaches its private handlers and fields by reflection.
    /// </summary>
    sealed class FormDriver : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly FormMain Form = new FormMain();

        public FormDriver()
        {
            // Show raises Load, as Application.Run does.
            Form.Show();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(FormMain).GetField(field, Private).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormMain).GetField(field, Private).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(FormMain).GetMethod(method, Private).Invoke(Form, args);
        }

        public string Text(string control)
        {
            return Get<Control>(control).Text;
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// Clicks while answering each modal window as a person would: a file dialog gets
        /// filePath and Open, a message box is read and closed. Returns the message texts.
        /// </summary>
        public List<string> ClickAnswering(string handler, string filePath = null)
        {
            List<string> messages = new List<string>();
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                {
                    Button open = modal.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Open");
                    if (open != null)
                    {
                        modal.Controls.OfType<ComboBox>()
                            .First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown)
                            .Text = filePath;
                        open.PerformClick();
                    }
                    else
                    {
                        messages.Add((string)modal.GetType().GetField("msgbox_text", Private).GetValue(modal));
                        modal.Close();
                    }
                }
            };
            answer.Start();
            try
            {
                Click(handler);
            }
            finally
            {
                answer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// Loads an eleven-line command file through ファイル読出.
        /// </summary>
        public List<string> Load(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            File.WriteAllLines(path, lines);
            try
            {
                return ClickAnswering("button3_Click", path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Calls timer_Tick every 10 ms, as the form's timer would, until done or the tick limit.
        /// </summary>
        public void TickUntil(Func<bool> done, int maxTicks = 500)
        {
            for (int i = 0; i < maxTicks && !done(); i++)
            {
                Call("timer_Tick", Form, EventArgs.Empty);
                Thread.Sleep(10);
            }
            Assert.True(done(), "state " + Get<int>("iOpStatus") + ", message " + Text("labelMsg"));
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
