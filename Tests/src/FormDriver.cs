using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives shown forms on the test's thread: finds controls by Name, clicks them, and closes
    /// the message boxes that the code opens, so that no test hangs on one.
    /// </summary>
    static class FormDriver
    {
        public static Control Find(Control root_, params string[] names_)
        {
            Control control_ = root_;
            foreach (string name_ in names_)
            {
                control_ = control_.Controls[name_];
                Assert.NotNull(control_);
            }
            return control_;
        }

        public static void Click(Control root_, params string[] names_)
        {
            Button button_ = (Button)Find(root_, names_);
            Assert.True(button_.CanSelect, button_.Name + " is not clickable");
            button_.PerformClick();
        }

        /// <summary>
        /// Runs action_; while it blocks in a modal loop, one timer closes each message box that
        /// opens and another runs the next step. Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Run(Action action_, params Action[] steps_)
        {
            List<string> texts_ = new List<string>();
            int next_ = 0;
            bool busy_ = false;
            using (Timer closer_ = new Timer())
            using (Timer stepper_ = new Timer())
            {
                closer_.Interval = 50;
                closer_.Tick += (sender, e) =>
                {
                    foreach (Form form_ in Application.OpenForms)
                    {
                        if (form_.GetType().Name == "MessageBoxForm")
                        {
                            // Mono's message box keeps its text in this field.
                            FieldInfo text_ = form_.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            texts_.Add((string)text_.GetValue(form_));
                            form_.Close();
                            return;
                        }
                    }
                };
                stepper_.Interval = 50;
                stepper_.Tick += (sender, e) =>
                {
                    if (!busy_ && next_ < steps_.Length)
                    {
                        busy_ = true;
                        steps_[next_++]();
                        busy_ = false;
                    }
                };
                closer_.Start();
                stepper_.Start();
                action_();
            }
            return texts_;
        }
    }
}
