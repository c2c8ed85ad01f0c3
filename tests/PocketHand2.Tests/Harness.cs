using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.Win32;
using DeviceRegistry;
using Xunit;

// The programs share one registry and open modal message boxes: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PocketHand2.Tests
{
    /// <summary>
    /// Drives a program's window as a user would: the registry reset to the device stand-in,
    /// private controls and handlers reached by name, and message boxes answered.
    /// </summary>
    public static class Harness
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(Harness).Assembly.Location);

        /// <summary>
        /// Removes every key the programs use and loads the device stand-in.
        /// </summary>
        public static void ResetRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft", false);
            Registry.CurrentUser.DeleteSubKeyTree("EUDC", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft", false);
            Registry.LocalMachine.DeleteSubKeyTree("Security", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"System\GWE", false);
            DeviceRegistryLoader.Load(Path.Combine(Dir, "device.reg"));
        }

        public static object Get(RegistryKey root, string key, string name)
        {
            using (RegistryKey rk = root.OpenSubKey(key))
            {
                return rk == null ? null : rk.GetValue(name);
            }
        }

        public static void Set(RegistryKey root, string key, string name, object data)
        {
            using (RegistryKey rk = root.CreateSubKey(key))
            {
                rk.SetValue(name, data);
            }
        }

        public static T Field<T>(object form, string name)
        {
            return (T)Member(form.GetType(), name).GetValue(form);
        }

        private static FieldInfo Member(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field;
                }
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object form, string name, params object[] args)
        {
            for (Type type = form.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length == args.Length)
                    {
                        try
                        {
                            return method.Invoke(form, args);
                        }
                        catch (TargetInvocationException ex)
                        {
                            throw ex.InnerException;
                        }
                    }
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Calls a handler with the arguments an event gives it.
        /// </summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// A string of a program's own resources.
        /// </summary>
        public static string Text(Type program, string key)
        {
            return new ResourceManager(program.Name + "." + program.Name, program.Assembly).GetString(key);
        }

        /// <summary>
        /// A click on a check box or a button, as the user gives it.
        /// </summary>
        public static void ClickOn(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Fills a file dialog with path and presses its Open or Save button; answers a message
        /// box with OK.
        /// </summary>
        public static DialogFiller FileDialog(string path)
        {
            return delegate(Form dialog)
            {
                foreach (Control control in dialog.Controls)
                {
                    ComboBox box = control as ComboBox;
                    if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        box.Text = path;
                    }
                }
                foreach (Control control in dialog.Controls)
                {
                    Button button = control as Button;
                    if (button != null && (button.Text == "Open" || button.Text == "Save"))
                    {
                        button.PerformClick();
                        return;
                    }
                }
                dialog.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Closes the window, answering any notice it shows; returns their texts.
        /// </summary>
        public static ArrayList Close(Form form)
        {
            return Answer(form, DialogResult.OK, delegate { form.Close(); form.Dispose(); });
        }

        public static void Show(Form form)
        {
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs action while a timer answers every other window that opens (message boxes,
        /// dialogs) with result, after fill has had a go at it. Returns the texts of the
        /// message boxes answered.
        /// </summary>
        public static ArrayList Answer(Form main, DialogResult result, MethodInvoker action)
        {
            return Answer(main, result, null, action);
        }

        public delegate void DialogFiller(Form dialog);

        public static ArrayList Answer(Form main, DialogResult result, DialogFiller fill, MethodInvoker action)
        {
            ArrayList texts = new ArrayList();
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate(object sender, EventArgs e)
            {
                foreach (Form form in new ArrayList(Application.OpenForms))
                {
                    if (form == main || !form.Visible)
                    {
                        continue;
                    }
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        texts.Add(text.GetValue(form));
                    }
                    if (fill != null)
                    {
                        fill(form);
                    }
                    else
                    {
                        form.DialogResult = result;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }
    }
}
