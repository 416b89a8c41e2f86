/*
 * Shows one stored record, chosen by serial, and lets the user edit its note or clear a fault
 * status. The caller sets Sirial before showing the form. The Load handler SetNasInfo then reads
 * that record, fills the labels and turns the status code into text. UpdateButton saves the note
 * and closes the form, and UnSetWarnButton resets the status to normal. The Validating handler
 * holds the note to the rules in the three fields below.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataBaseUtil;
using SettingForm.Properties;
using System.Text.RegularExpressions;
using KeyManageCommon;

namespace SettingForm {
    /// <summary>
    /// プロパティ画面
    /// </summary>
    public partial class PropertyForm : Form {
        public PropertyForm() {
            InitializeComponent();
            // Stays hidden unless SetNasInfo finds status 5.
            this.UnSetWarnButton.Visible = false;
        }

        /// <summary>
        /// 閉じるボタンクリックイベント
        /// 画面の破棄処理
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e) {
            // CloseButton has CausesValidation off, and setting DialogResult ends the modal dialog
            // without validating the note (Close() validates it under Mono), so the form can close
            // while the note is invalid.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 画面項目:ホスト名情報
        /// </summary>
        public string HostName {
            get { return this.HostNameText.Text; }
            set { this.HostNameText.Text = value; }
        }

        /// <summary>
        /// 画面項目:Ipアドレス情報
        /// </summary>
        public string Ipaddress {
            get { return this.IpaddressValue.Text; }
            set { this.IpaddressValue.Text = value; }
        }

        /// <summary>
        /// 画面項目:機番情報
        /// </summary>
        public string Sirial {
            get { return this.SirialValue.Text; }
            set { this.SirialValue.Text = value; }
        }

        /// <summary>
        /// 画面項目:お客様情報
        /// </summary>
        public string DescriptionText {
            get { return this.DescriptionValue.Text; }
            set { this.DescriptionValue.Text = value; }
        }

        /// <summary>
        /// Used only by SetNasInfo; the click handlers create their own DbUtil.
        /// </summary>
        private DbUtil db = new DbUtil();

        /// <summary>
        /// Rejects ASCII punctuation other than the hyphen and underscore, plus tab, newline,
        /// carriage return, vertical tab and form feed; for example "AB-1_c" passes and "A&amp;B"
        /// fails.
        /// </summary>
        private readonly Regex UNUSABLE_CHARS = new Regex("[!\"#$%&'()*+,./:;<=>?@\\[\\\\\\]^`{|}~\t\n\r\v\f]");
        /// <summary>
        /// Refuses only a space in the first position; a leading tab is caught by UNUSABLE_CHARS
        /// instead.
        /// </summary>
        private readonly Regex UNUSABLE_FIRST_CHARS = new Regex("^[ ]");
        private readonly int maxLength = 75;
        /// <summary>
        /// ステータスボタンイベント
        /// ステータスを「正常」に更新する
        /// </summary>
        private void UnSetWarnButton_Click(object sender, EventArgs e) {
            if (MessageBox.Show(Resources.UnsetWarningConfirm, Resources.ConfirmTitle, MessageBoxButtons.YesNo) == DialogResult.No) {
                return;
            }
            try{
                DbUtil db = new DbUtil();
                List<string> nasIdList = new List<string>();
                nasIdList.Add(SirialValue.Text);
                // The status is written before the address update, so an exception in StatusUpdate
                // skips IpaddrUpdate, and a failure in either call leaves the screen as it was.
                db.StatusUpdate(nasIdList, DbUtil.STATUS_NORMAL);
                db.IpaddrUpdate(SirialValue.Text);
            }
            catch (Exception) {
                // The fault was not cleared: it stays shown, with its button, for another try.
                MessageBox.Show(Resources.DbUpdateError, Resources.ErrorTitle);
                return;
            }
            this.StatusValue.Text = Resources.StatusNormal;
            this.UnSetWarnButton.Visible = false;
            MessageBox.Show(Resources.FinUnSetWarning, Resources.FinProcess);
        }

        /// <summary>
        /// 確認ボダンクリックイベント
        /// お客様情報の更新処理
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e) {
            // The form closes after this block whether or not the save succeeded, so a failed save
            // shows its message and then the edit is lost.
            try{
                DbUtil db = new DbUtil();
                db.DescriptionUpdate(this.SirialValue.Text, DescriptionValue.Text);
            }
            catch (Exception) {
                MessageBox.Show(Resources.DbUpdateError, Resources.ErrorTitle);
            }
            this.Close();
        }

        /// <summary>
        /// 画面イベント:Load
        /// 対象のNAS装置情報(お客様情報など)を画面の項目にセットする
        /// </summary>
        private void SetNasInfo(object sender, EventArgs e) {
            //機番
            List<string> sirial = new List<string>{ SirialValue.Text };
            //入力データ取得
            List<NasManageEntity> result = db.NasSelect(sirial);

            HostNameText.Text = result[0].name;
            IpaddressValue.Text = result[0].ip_addr;
            SirialValue.Text = result[0].nas_id;
            DescriptionValue.Text = result[0].description1;

            // Codes 1, 3, 4 and 5 set the status text; any other code leaves the label with the
            // text it already had.
            switch (result[0].status) {
                case 1:    //DB上のステータスが正常 
                    this.StatusValue.Text = Resources.StatusNormal;
                    // Status 1 shows as notice once last_access is 24 hours old: a last access 25
                    // hours ago gives notice, while 23 hours ago stays normal.
                    if (this.IsStatusNoticeChange(result[0].last_access)) {
                        //最終アクセス日時から24H経過の場合
                        this.StatusValue.Text = Resources.StatusNotice;
                    }
                    break;
                case 5:
                    this.StatusValue.Text = Resources.StatusWarn;    //障害
                    //障害解除ボタンを表示する
                    UnSetWarnButton.Visible = true;
                    break;
                case 3:
                    this.StatusValue.Text = Resources.StatusOff;    //未起動
                    break;
                case 4:
                    this.StatusValue.Text = Resources.StatusNotManage;    //管理対象外
                    break;
                default:    //上記以外
                    break;
            }
        }

        // 前回アクセスから24H以上経過
        private bool IsStatusNoticeChange(String lastAccess) {
            // DateTime.Parse reads the stored text in the current culture and throws if it cannot
            // be parsed.
            DateTime value = DateTime.Parse(lastAccess);
            DateTime atDate = value.AddHours(24);

            // アクセス時間 < 現在の時刻
            if (DateTime.Now.CompareTo(atDate) >= 0) {
                return true;
            }
            else {
                return false;
            }
        }

        private void DescriptionValue_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox tb = (TextBox)sender;
            String val = tb.Text;

            // The three checks run independently, and each failure overwrites the error text, so
            // the message shown is for the last rule broken: " a&b" shows the leading-space error,
            // not the character one. The checks apply only while the box is not the form's active
            // control.
            if (this.ActiveControl != tb && UNUSABLE_CHARS.IsMatch(val)) {
                e.Cancel = true;
                this.errorProvider1.SetError(tb, Resources.ERROR_DESC_UNUSABLE_CHARS);
            }
            if (this.ActiveControl != tb && UNUSABLE_FIRST_CHARS.IsMatch(val)) {
                e.Cancel = true;
                this.errorProvider1.SetError(tb, Resources.ERROR_DESC_UNUSABLE_FIRST_CHARS);
            }
            if (this.ActiveControl != tb && val.Length > maxLength) {
                e.Cancel = true;
                this.errorProvider1.SetError(tb, Resources.ERROR_DESC_LENGTH);
            }
        }

        private void DescriptionValue_Validated(object sender, EventArgs e) {
            TextBox tb = (TextBox)sender;
            // Setting an empty string removes the error icon that the Validating handler set, once
            // the note passes.
            this.errorProvider1.SetError(tb, "");
        }
    }
}
