/*
 * Version dialog. The constructor builds the controls, then sets the version label from the first
 * line of the version file beside the executable. The close button only closes the form.
 */
using System;
using System.Windows.Forms;

namespace SettingForm {
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    public partial class AppVersionForm : Form {
        public AppVersionForm() {
            InitializeComponent();
            // Any failure, such as an unreadable setting or a missing file, is swallowed, so the
            // label keeps its designer text.
            try {
                // ヘルプのリンクと同じバージョンファイルの1行目を表示する
                string appDirPath = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                using (System.IO.StreamReader sr = new System.IO.StreamReader(
                    System.IO.Path.Combine(appDirPath, Properties.Settings.Default.AppVersionFile))) {
                    this.VersionLabel.Text = "Version " + sr.ReadLine();
                }
            }
            catch { }
        }

        /// <summary>
        /// 閉じるボタンクリックイベント
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) {
            this.Close();
        }
    }
}
