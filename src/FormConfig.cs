/*
 * Settings dialog that loads FormMain's static settings into its controls on Load and copies them
 * back only when OK is pressed. Load turns stored strings into control states, falling back to a
 * default when a value is null, unparsable or out of range. OK reverses each mapping, so the two
 * handlers must stay symmetric. Cancel leaves every FormMain field as it was.
 */
using System;
using System.Windows.Forms;

namespace iTube
{
    /// <summary>
    /// 設定フォーム。FormMain の共有設定（散逸備忘録）を表示し、OK で書き戻す。
    /// settings.ini への保存は呼び出し元（設定ToolStripMenuItem_Click）が行う。
    /// </summary>
    public partial class FormConfig : Form
    {
        public FormConfig()
        {
            // Creates the controls and hooks FormConfig_Load, so it must run before the form is
            // shown.
            InitializeComponent();
        }

        // フォームロード：現在の設定を表示
        private void FormConfig_Load(object sender, EventArgs e)
        {
            // 初回起動では未設定(null)のことがある
            textBoxItunes.Text = FormMain.itunes_path ?? "";
            textBoxNicoId.Text = FormMain.n_id ?? "";
            textBoxNicoPw.Text = FormMain.n_pw ?? "";
            textBoxFc2Id.Text = FormMain.f_id ?? "";
            textBoxFc2Pw.Text = FormMain.f_pw ?? "";

            // 音量 0～10（既定 5）
            int volume;
            // TryParse fails on null, so a missing value, "abc" or "12" all become 5. The value is
            // used directly as the index because the items are "0" to "10" in order.
            if (!int.TryParse(FormMain.VolumeCnt, out volume) || volume < 0 || volume > 10)
            {
                volume = 5;
            }
            comboBoxVolume.SelectedIndex = volume;

            // ホームページ 0～5（既定 0：YouTube）
            int page;
            // Indexes 0 to 5 match the six homepage items in order.
            if (!int.TryParse(FormMain.homepage, out page) || page < 0 || page > 5)
            {
                page = 0;
            }
            comboBoxHomepage.SelectedIndex = page;

            // ビデオコーデック "1":H.264（既定） "0":MPEG-4
            if (FormMain.vcodec_check == "0")
            {
                radioButtonMpeg4.Checked = true;
            }
            else
            {
                radioButtonH264.Checked = true;
            }

            // 左右反転 "0":反転する "1":しない（既定）
            checkBoxHanten.Checked = (FormMain.hanten_check == "0");

            // WebM コンテナー
            checkBoxWebm.Checked = FormMain.containWebm;
        }

        // 参照…：フォルダー選択
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(textBoxItunes.Text))
            {
                folderBrowserDialog1.SelectedPath = textBoxItunes.Text;
            }

            if (folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                textBoxItunes.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        // OK：設定を書き戻す
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // An empty path stays empty; "C:\Music" becomes "C:\Music\".
            string path = textBoxItunes.Text;

            //パスの後ろに「\」がついていないときは、付ける（FormMain_Load と同じ）
            if (path.Length != 0 && !path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                path += System.IO.Path.DirectorySeparatorChar;
            FormMain.itunes_path = path;

            FormMain.n_id = textBoxNicoId.Text;
            FormMain.n_pw = textBoxNicoPw.Text;

            // FC2 は旧値を残してから書き換える（呼び出し元で比較する）
            FormMain.f_iold = FormMain.f_id;
            FormMain.f_pold = FormMain.f_pw;
            FormMain.f_id = textBoxFc2Id.Text;
            FormMain.f_pw = textBoxFc2Pw.Text;

            // Load always selects an index, so this writes "0" to "10" and round-trips through
            // Load.
            FormMain.VolumeCnt = comboBoxVolume.SelectedIndex.ToString();
            FormMain.homepage = comboBoxHomepage.SelectedIndex.ToString();
            FormMain.vcodec_check = radioButtonH264.Checked ? "1" : "0";
            // The encoding is inverted: a checked box is stored as "0".
            FormMain.hanten_check = checkBoxHanten.Checked ? "0" : "1";
            FormMain.containWebm = checkBoxWebm.Checked;

            // Setting DialogResult closes the modal dialog, and ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        // キャンセル：何も変えない
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
