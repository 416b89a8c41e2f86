/*
 * Shows the serial and host name a caller assigns, and on Decrypt looks up that serial's stored
 * record, decodes its key_cd value with the key the user typed, and puts the result in a read-only
 * box. Sirial must be set before Decrypt is clicked, since the lookup reads it from the hidden
 * label. An empty result and any thrown error both end in the same failure message with the box
 * cleared. Success disables the Decrypt button, so the key can be decoded only once per form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;
using DataBaseUtil;
using KeyManageCommon;
using KeyEncDecUtil;
using SettingForm.Properties;

namespace SettingForm {
    /// <summary>
    /// パスコード確認画面
    /// </summary>
    public partial class PassCodeForm : Form {
        public PassCodeForm() {
            InitializeComponent();
        }

        /// <summary>
        /// 画面項目:機番情報
        /// </summary>
        public string Sirial {
            get { return this.HiddenSirial.Text; }
            set { this.HiddenSirial.Text = value; }
        }

        /// <summary>
        /// 画面項目:ホスト名情報
        /// </summary>
        public string HostName {
            get { return this.HostNameText.Text; }
            set { this.HostNameText.Text = value; }
        }

        /// <summary>
        /// 画面閉じるボタンイベントハンドラ.
        /// 確認画面の破棄処理
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// 画面復号化ボタンイベントハンドラ.
        /// パスコードの復号化処理
        /// </summary>
        private void DecryptButton_Click(object sender, EventArgs e) {

            FileCommon fileUtil = new FileCommon();

            try {
                DbUtil db = new DbUtil();
                NasManageEntity entity = new NasManageEntity();

                entity.nas_id = this.HiddenSirial.Text;
                // The key folder for this serial is created before decoding, and the key_cd, key_c
                // and key_d files in it are deleted once decoding returns or fails.
                fileUtil.CreateKeyFolder(entity.nas_id);

                // Declared outside the inner try so the value can be checked after the finally
                // block deletes the key files; result[0] throws when no row matches, and that
                // lands in the outer catch.
                string passCodeKey;
                try {
                    //入力データ取得
                    List<NasManageEntity> result = db.NasSelect(entity);

                    //復元
                    passCodeKey = new EncDecUtil().KeyCDDecode(entity.nas_id, result[0].key_cd, this.DecryptKeyText.Text);
                } finally {
                    //終了処理
                    fileUtil.DeleteKeyFile(this.HiddenSirial.Text, "key_cd");
                    fileUtil.DeleteKeyFile(this.HiddenSirial.Text, "key_c");
                    fileUtil.DeleteKeyFile(this.HiddenSirial.Text, "key_d");
                }

                //結果出力
                if (String.IsNullOrEmpty(passCodeKey)) {
                    // Sends a null or empty decode result to the catch below, so it gets the same
                    // failure message as an exception.
                    throw new Exception();
                } else {
                    this.passCodeTextBox.Text = passCodeKey;
                    this.DescriptionLabel.Enabled = false;
                    this.DecryptButton.Enabled = false;
                }
            }
            catch (Exception) {
                this.passCodeTextBox.Text = "";
                MessageBox.Show(Resources.DecodingFailure, Resources.FinProcess);
            }
        }
    }
}
