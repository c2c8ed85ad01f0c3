using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.IO;
using SybeVo.Win32.EasyReg;

namespace PocketHand2
{
    /// <summary>
    /// The base of both windows: the start, the File menu, the command line, the reset notice,
    /// help, and the helpers that write a control's value into its registry value.
    /// </summary>
    public abstract class PocketHand2_Form : System.Windows.Forms.Form
    {
        protected ResourceManager resMan;
        protected CultureInfo culture;
        protected RegValueCollection rvc;

        // Set by a change that takes effect only after a soft reset.
        protected bool ResetNoticeFlag = false;

        private bool commandLineMode = false;

        protected string ThisName;
        protected Version ThisVersion;
        protected string ThisCulture;
        protected string ThisPublicKeyToken;
        protected DateTime ThisDate;
        protected string ThisFullPath;
        protected string ThisContentDir;

        public bool CommandLineMode
        {
            get { return commandLineMode; }
            set { commandLineMode = value; }
        }

        //====================================================================
        // 子クラスが定義するメソッド
        //====================================================================
        protected abstract void RegDefine();
        protected abstract void RegGet();
        protected abstract void RegReLoad();
        protected abstract void FormBind();
        protected abstract bool RegFileWrite(string path);
        protected abstract bool RegFileRead(string path);

        //====================================================================
        // このクラス用メソッド
        //====================================================================
        /// <summary>
        /// ThisFullPath is the program's .exe and ThisContentDir its folder.
        /// </summary>
        protected void GetThisPath()
        {
            ThisFullPath = this.GetType().Assembly.Location;
            ThisContentDir = Path.GetDirectoryName(ThisFullPath);
        }

        /// <summary>
        /// Reached with exactly two arguments: "/write FILE" saves, "/read FILE" loads.
        /// </summary>
        protected void CommandLine(string[] argv)
        {
            if (argv[0].Equals("/write"))
            {
                RegDefine();
                RegGet();
                RegFileWrite(argv[1]);
            }
            else if (argv[0].Equals("/read"))
            {
                RegDefine();
                RegGet();
                RegFileRead(argv[1]);
            }
            else
            {
                MessageBox.Show(resMan.GetString("Message_CommandLineUsage", culture));
            }
        }

        /// <summary>
        /// Binds the form; when that fails, says why and closes the window.
        /// </summary>
        private void FormBindOrClose()
        {
            try
            {
                FormBind();
            }
            catch (Exception ex)
            {
                MessageBox.Show(resMan.GetString("Message_RegFormBindError", culture) + "\n" + ex.Message);
                MessageBox.Show(resMan.GetString("Message_Close", culture));
                // Queued, so that a failure while the window is being made (in Load) closes it
                // once it is made.
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        protected void RegistryValue_Write(string key)
        {
            if (!rvc[key].Write())
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + key);
            }
        }

        protected void RegistryValue_Delete(string key)
        {
            if (!rvc[key].Delete())
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + key);
            }
        }

        /// <summary>
        /// Sets the value from its control, writes it, and marks a change that needs a soft
        /// reset.
        /// </summary>
        private void RegistryValue_Set(string key, object value, bool resetNotice)
        {
            rvc[key].Value = value;
            RegistryValue_Write(key);
            if (resetNotice)
            {
                ResetNoticeFlag = true;
            }
        }

        protected void RegistryValue_CheckBox_Click(CheckBox box, string key, bool resetNotice)
        {
            RegistryValue_Set(key, box.Checked, resetNotice);
        }

        protected void RegistryValue_TextBox_TextChanged(TextBox box, string key, bool resetNotice)
        {
            RegistryValue_Set(key, box.Text, resetNotice);
        }

        protected void RegistryValue_NumericUpDown_ValueChanged(NumericUpDown spin, string key, bool resetNotice)
        {
            RegistryValue_Set(key, Convert.ToInt32(spin.Value), resetNotice);
        }

        /// <summary>
        /// Opens the help file beside the .exe at the topic's anchor.
        /// </summary>
        protected void ShowHelp(string topicId)
        {
            string helpPath = Path.Combine(ThisContentDir, ThisName + ".html");
            Help.ShowHelp(this, new Uri(helpPath).AbsoluteUri + "#" + topicId);
        }

        /// <summary>
        /// The chosen folder, or an empty string when the browser is cancelled.
        /// </summary>
        protected string FolderSelect(string folder)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = folder;
            try
            {
                if (fbd.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                return fbd.SelectedPath;
            }
            finally
            {
                fbd.Dispose();
            }
        }

        //====================================================================
        // フォーム用イベントハンドラ
        //====================================================================
        protected virtual void Form1_Load(object sender, System.EventArgs e)
        {
            RegDefine();
            RegGet();
            FormBindOrClose();
        }

        protected void Form1_Closed(object sender, System.EventArgs e)
        {
            if (ResetNoticeFlag)
            {
                MessageBox.Show(resMan.GetString("Message_ResetNotice", culture));
            }
        }

        protected void MenuReload_Click(object sender, System.EventArgs e)
        {
            RegReLoad();
            RegGet();
            FormBindOrClose();
        }

        protected virtual void MenuLoadDefault_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(resMan.GetString("Message_ConfirmLoadDefault", culture), resMan.GetString("Select", culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                rvc.WriteDefault();
            }
            catch (Exception ex)
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + "\n" + ex.Message);
            }

            FormBindOrClose();

            ResetNoticeFlag = false;

            Cursor.Current = Cursors.Default;
        }

        protected void MenuRegWrite_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = resMan.GetString("FileDialog_Filter_REG", culture);
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                RegFileWrite(sfd.FileName);
            }
            sfd.Dispose();
        }

        protected void MenuRegRead_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = resMan.GetString("FileDialog_Filter_REG", culture);
            if (ofd.ShowDialog() == DialogResult.OK && RegFileRead(ofd.FileName))
            {
                // RegGet runs again so that each value is picked afresh from what was read.
                MenuReload_Click(sender, e);
            }
            ofd.Dispose();
        }

        protected void MenuExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
