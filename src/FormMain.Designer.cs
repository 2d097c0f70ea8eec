namespace iTube
{
    partial class FormMain
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.BtnNavigate = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnGetMovie = new System.Windows.Forms.Button();
            this.btnGetMusic = new System.Windows.Forms.Button();
            this.BtnTabChange = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.BtnPrev = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.BtnReload = new System.Windows.Forms.Button();
            this.BtnStop = new System.Windows.Forms.Button();
            this.BtnHome = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.listViewLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel9 = new System.Windows.Forms.Panel();
            this.BtnLogDelete = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.listViewList = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.panel8 = new System.Windows.Forms.Panel();
            this.BtnUpItem = new System.Windows.Forms.Button();
            this.BtnDownItem = new System.Windows.Forms.Button();
            this.BtnDelItem = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.webBrowserJS = new System.Windows.Forms.WebBrowser();
            this.webBrowserFc2 = new System.Windows.Forms.WebBrowser();
            this.saveFileDialogMovie = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogMusic = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogNoResize = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.imageListListIcon = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStripHome = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripMovieGet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripMusicGet = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripEditList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.youTubeのTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.googleVideoのTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ニコニコ動画のTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dailymotionのTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSTREAMのTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fC2動画のTOPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPodHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPodHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPodStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPodStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPhoneNoConvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForIPadNoConvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.androidスマートフォン用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.スマートフォンサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.タブレットサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForAndroidTabletNoConvertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pSP用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForPspHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForPspHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForPspStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForPspStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wALKMAN用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForWalkmanStandardSizeNomalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ForWalkmanStandardSizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileiPhoneiPodTouchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileiPadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pSPサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pSVITAサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wALKMANサイズToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileNoChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileNoChangeHighQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileNoChangeStandardQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iTunesへインポートToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToiTunesHighQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToiTunesStandardQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルに保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileHighQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToFileStandardQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.androidへ転送ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToAndroidHighQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToAndroidStandardQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pSPへ転送ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToPspHighQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToPspStandardQualityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UpItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DownItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DelItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.process = new System.Diagnostics.Process();
            this.import = new System.Diagnostics.Process();
            this.processDelCookie = new System.Diagnostics.Process();
            this.process_mtpEnum = new System.Diagnostics.Process();
            this.process_mtpTra = new System.Diagnostics.Process();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStripHome.SuspendLayout();
            this.contextMenuStripMovieGet.SuspendLayout();
            this.contextMenuStripMusicGet.SuspendLayout();
            this.contextMenuStripEditList.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定ToolStripMenuItem,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.Text = "設定";
            this.設定ToolStripMenuItem.Click += new System.EventHandler(this.設定ToolStripMenuItem_Click);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1000, 32);
            this.panel2.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label1);
            this.panel5.Controls.Add(this.txtURL);
            this.panel5.Controls.Add(this.BtnNavigate);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(255, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(445, 32);
            this.panel5.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "URL";
            // 
            // txtURL
            // 
            this.txtURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtURL.Location = new System.Drawing.Point(33, 6);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(357, 19);
            this.txtURL.TabIndex = 1;
            this.txtURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtURL_KeyPress);
            // 
            // BtnNavigate
            // 
            this.BtnNavigate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNavigate.Location = new System.Drawing.Point(394, 4);
            this.BtnNavigate.Name = "BtnNavigate";
            this.BtnNavigate.Size = new System.Drawing.Size(48, 24);
            this.BtnNavigate.TabIndex = 2;
            this.BtnNavigate.Text = "移動";
            this.BtnNavigate.UseVisualStyleBackColor = true;
            this.BtnNavigate.Click += new System.EventHandler(this.BtnNavigate_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnGetMovie);
            this.panel4.Controls.Add(this.btnGetMusic);
            this.panel4.Controls.Add(this.BtnTabChange);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(700, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(300, 32);
            this.panel4.TabIndex = 2;
            // 
            // btnGetMovie
            // 
            this.btnGetMovie.Location = new System.Drawing.Point(3, 4);
            this.btnGetMovie.Name = "btnGetMovie";
            this.btnGetMovie.Size = new System.Drawing.Size(95, 24);
            this.btnGetMovie.TabIndex = 0;
            this.btnGetMovie.Text = "動画を取得";
            this.btnGetMovie.UseVisualStyleBackColor = true;
            this.btnGetMovie.Click += new System.EventHandler(this.btnGetMovie_Click);
            // 
            // btnGetMusic
            // 
            this.btnGetMusic.Location = new System.Drawing.Point(101, 4);
            this.btnGetMusic.Name = "btnGetMusic";
            this.btnGetMusic.Size = new System.Drawing.Size(95, 24);
            this.btnGetMusic.TabIndex = 1;
            this.btnGetMusic.Text = "音楽を取得";
            this.btnGetMusic.UseVisualStyleBackColor = true;
            this.btnGetMusic.Click += new System.EventHandler(this.btnGetMusic_Click);
            // 
            // BtnTabChange
            // 
            this.BtnTabChange.Location = new System.Drawing.Point(199, 4);
            this.BtnTabChange.Name = "BtnTabChange";
            this.BtnTabChange.Size = new System.Drawing.Size(98, 24);
            this.BtnTabChange.TabIndex = 2;
            this.BtnTabChange.Text = "リストを表示";
            this.BtnTabChange.UseVisualStyleBackColor = true;
            this.BtnTabChange.Click += new System.EventHandler(this.BtnTabChange_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnPrev);
            this.panel1.Controls.Add(this.BtnNext);
            this.panel1.Controls.Add(this.BtnReload);
            this.panel1.Controls.Add(this.BtnStop);
            this.panel1.Controls.Add(this.BtnHome);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 32);
            this.panel1.TabIndex = 0;
            // 
            // BtnPrev
            // 
            this.BtnPrev.Location = new System.Drawing.Point(3, 4);
            this.BtnPrev.Name = "BtnPrev";
            this.BtnPrev.Size = new System.Drawing.Size(48, 24);
            this.BtnPrev.TabIndex = 0;
            this.BtnPrev.Text = "戻る";
            this.BtnPrev.UseVisualStyleBackColor = true;
            this.BtnPrev.Click += new System.EventHandler(this.BtnPrev_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Location = new System.Drawing.Point(53, 4);
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(48, 24);
            this.BtnNext.TabIndex = 1;
            this.BtnNext.Text = "進む";
            this.BtnNext.UseVisualStyleBackColor = true;
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // BtnReload
            // 
            this.BtnReload.Location = new System.Drawing.Point(103, 4);
            this.BtnReload.Name = "BtnReload";
            this.BtnReload.Size = new System.Drawing.Size(48, 24);
            this.BtnReload.TabIndex = 2;
            this.BtnReload.Text = "更新";
            this.BtnReload.UseVisualStyleBackColor = true;
            this.BtnReload.Click += new System.EventHandler(this.BtnReload_Click);
            // 
            // BtnStop
            // 
            this.BtnStop.Location = new System.Drawing.Point(153, 4);
            this.BtnStop.Name = "BtnStop";
            this.BtnStop.Size = new System.Drawing.Size(48, 24);
            this.BtnStop.TabIndex = 3;
            this.BtnStop.Text = "中止";
            this.BtnStop.UseVisualStyleBackColor = true;
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click_1);
            // 
            // BtnHome
            // 
            this.BtnHome.Location = new System.Drawing.Point(203, 4);
            this.BtnHome.Name = "BtnHome";
            this.BtnHome.Size = new System.Drawing.Size(48, 24);
            this.BtnHome.TabIndex = 4;
            this.BtnHome.Text = "ホーム";
            this.BtnHome.UseVisualStyleBackColor = true;
            this.BtnHome.Click += new System.EventHandler(this.BtnHome_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 56);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(1000, 594);
            this.tabControl1.TabIndex = 2;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.axWebBrowser1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(992, 568);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ブラウザ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // axWebBrowser1
            // 
            this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWebBrowser1.Location = new System.Drawing.Point(3, 3);
            this.axWebBrowser1.Name = "axWebBrowser1";
            this.axWebBrowser1.Size = new System.Drawing.Size(986, 562);
            this.axWebBrowser1.TabIndex = 0;
            this.axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.axWebBrowser1_BeforeNavigate2);
            this.axWebBrowser1.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.axWebBrowser1_NavigateComplete2);
            this.axWebBrowser1.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.axWebBrowser1_DocumentComplete);
            this.axWebBrowser1.CommandStateChange += new AxSHDocVw.DWebBrowserEvents2_CommandStateChangeEventHandler(this.axWebBrowser1_CommandStateChange);
            this.axWebBrowser1.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.axWebBrowser1_StatusTextChange);
            this.axWebBrowser1.ProgressChange += new AxSHDocVw.DWebBrowserEvents2_ProgressChangeEventHandler(this.axWebBrowser1_ProgressChange);
            this.axWebBrowser1.TitleChange += new AxSHDocVw.DWebBrowserEvents2_TitleChangeEventHandler(this.axWebBrowser1_TitleChange);
            this.axWebBrowser1.NewWindow3 += new AxSHDocVw.DWebBrowserEvents2_NewWindow3EventHandler(this.axWebBrowser1_NewWindow3);
            this.axWebBrowser1.LocationChanged += new System.EventHandler(this.axWebBrowser1_LocationChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel6);
            this.tabPage2.Controls.Add(this.splitter1);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(992, 568);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "リスト";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.listViewLog);
            this.panel6.Controls.Add(this.panel9);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 257);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(986, 308);
            this.panel6.TabIndex = 2;
            // 
            // listViewLog
            // 
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.HideSelection = false;
            this.listViewLog.Location = new System.Drawing.Point(0, 0);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(886, 308);
            this.listViewLog.TabIndex = 0;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            this.listViewLog.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewLog_ColumnClick);
            this.listViewLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewLog_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "日時";
            this.columnHeader1.Width = 140;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "タイトル";
            this.columnHeader2.Width = 360;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "URL";
            this.columnHeader3.Width = 360;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.BtnLogDelete);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel9.Location = new System.Drawing.Point(886, 0);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(100, 308);
            this.panel9.TabIndex = 1;
            // 
            // BtnLogDelete
            // 
            this.BtnLogDelete.Location = new System.Drawing.Point(6, 6);
            this.BtnLogDelete.Name = "BtnLogDelete";
            this.BtnLogDelete.Size = new System.Drawing.Size(88, 24);
            this.BtnLogDelete.TabIndex = 0;
            this.BtnLogDelete.Text = "ログ削除";
            this.BtnLogDelete.UseVisualStyleBackColor = true;
            this.BtnLogDelete.Click += new System.EventHandler(this.BtnLogDelete_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(3, 253);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(986, 4);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.listViewList);
            this.panel3.Controls.Add(this.panel8);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(986, 250);
            this.panel3.TabIndex = 0;
            // 
            // listViewList
            // 
            this.listViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.listViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewList.FullRowSelect = true;
            this.listViewList.HideSelection = false;
            this.listViewList.Location = new System.Drawing.Point(0, 0);
            this.listViewList.MultiSelect = false;
            this.listViewList.Name = "listViewList";
            this.listViewList.Size = new System.Drawing.Size(886, 250);
            this.listViewList.SmallImageList = this.imageListListIcon;
            this.listViewList.TabIndex = 0;
            this.listViewList.UseCompatibleStateImageBehavior = false;
            this.listViewList.View = System.Windows.Forms.View.Details;
            this.listViewList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listViewList_MouseClick);
            this.listViewList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewList_MouseDoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "URL";
            this.columnHeader5.Width = 480;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "保存先";
            this.columnHeader6.Width = 380;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.BtnUpItem);
            this.panel8.Controls.Add(this.BtnDownItem);
            this.panel8.Controls.Add(this.BtnDelItem);
            this.panel8.Controls.Add(this.BtnCancel);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(886, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(100, 250);
            this.panel8.TabIndex = 1;
            // 
            // BtnUpItem
            // 
            this.BtnUpItem.Location = new System.Drawing.Point(6, 6);
            this.BtnUpItem.Name = "BtnUpItem";
            this.BtnUpItem.Size = new System.Drawing.Size(88, 24);
            this.BtnUpItem.TabIndex = 0;
            this.BtnUpItem.Text = "↑";
            this.BtnUpItem.UseVisualStyleBackColor = true;
            this.BtnUpItem.Click += new System.EventHandler(this.BtnUpItem_Click);
            // 
            // BtnDownItem
            // 
            this.BtnDownItem.Location = new System.Drawing.Point(6, 36);
            this.BtnDownItem.Name = "BtnDownItem";
            this.BtnDownItem.Size = new System.Drawing.Size(88, 24);
            this.BtnDownItem.TabIndex = 1;
            this.BtnDownItem.Text = "↓";
            this.BtnDownItem.UseVisualStyleBackColor = true;
            this.BtnDownItem.Click += new System.EventHandler(this.BtnDownItem_Click);
            // 
            // BtnDelItem
            // 
            this.BtnDelItem.Location = new System.Drawing.Point(6, 66);
            this.BtnDelItem.Name = "BtnDelItem";
            this.BtnDelItem.Size = new System.Drawing.Size(88, 24);
            this.BtnDelItem.TabIndex = 2;
            this.BtnDelItem.Text = "削除";
            this.BtnDelItem.UseVisualStyleBackColor = true;
            this.BtnDelItem.Click += new System.EventHandler(this.BtnDelItem_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(6, 110);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(88, 24);
            this.BtnCancel.TabIndex = 3;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.progressBar);
            this.panel7.Controls.Add(this.lblStatus);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 650);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(1000, 28);
            this.panel7.TabIndex = 3;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(694, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 20);
            this.progressBar.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStatus.Location = new System.Drawing.Point(6, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(680, 28);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(985, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 16);
            this.toolStripProgressBar1.Visible = false;
            // 
            // webBrowser2
            // 
            this.webBrowser2.Location = new System.Drawing.Point(0, 0);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.ScriptErrorsSuppressed = true;
            this.webBrowser2.Size = new System.Drawing.Size(20, 20);
            this.webBrowser2.TabIndex = 5;
            this.webBrowser2.Visible = false;
            this.webBrowser2.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.axWebBrowser1_Navigated);
            // 
            // webBrowserJS
            // 
            this.webBrowserJS.Location = new System.Drawing.Point(0, 0);
            this.webBrowserJS.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserJS.Name = "webBrowserJS";
            this.webBrowserJS.ScriptErrorsSuppressed = true;
            this.webBrowserJS.Size = new System.Drawing.Size(20, 20);
            this.webBrowserJS.TabIndex = 6;
            this.webBrowserJS.Visible = false;
            this.webBrowserJS.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserJS_DocumentCompleted);
            // 
            // webBrowserFc2
            // 
            this.webBrowserFc2.Location = new System.Drawing.Point(0, 0);
            this.webBrowserFc2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserFc2.Name = "webBrowserFc2";
            this.webBrowserFc2.ScriptErrorsSuppressed = true;
            this.webBrowserFc2.Size = new System.Drawing.Size(20, 20);
            this.webBrowserFc2.TabIndex = 7;
            this.webBrowserFc2.Visible = false;
            this.webBrowserFc2.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserFc2_DocumentCompleted);
            // 
            // timer
            // 
            this.timer.Interval = 100;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // imageListListIcon
            // 
            this.imageListListIcon.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListListIcon.ImageSize = new System.Drawing.Size(16, 16);
            for (int i = 0; i < 7; i++)
            {
                this.imageListListIcon.Images.Add(new System.Drawing.Bitmap(16, 16));
            }
            // 
            // contextMenuStripHome
            // 
            this.contextMenuStripHome.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.youTubeのTOPToolStripMenuItem,
            this.googleVideoのTOPToolStripMenuItem,
            this.ニコニコ動画のTOPToolStripMenuItem,
            this.dailymotionのTOPToolStripMenuItem,
            this.uSTREAMのTOPToolStripMenuItem,
            this.fC2動画のTOPToolStripMenuItem});
            this.contextMenuStripHome.Name = "contextMenuStripHome";
            // 
            // youTubeのTOPToolStripMenuItem
            // 
            this.youTubeのTOPToolStripMenuItem.Name = "youTubeのTOPToolStripMenuItem";
            this.youTubeのTOPToolStripMenuItem.Text = "YouTubeのTOP";
            this.youTubeのTOPToolStripMenuItem.Click += new System.EventHandler(this.youTubeのTOPToolStripMenuItem_Click);
            // 
            // googleVideoのTOPToolStripMenuItem
            // 
            this.googleVideoのTOPToolStripMenuItem.Name = "googleVideoのTOPToolStripMenuItem";
            this.googleVideoのTOPToolStripMenuItem.Text = "Google VideoのTOP";
            this.googleVideoのTOPToolStripMenuItem.Click += new System.EventHandler(this.googleVideoのTOPToolStripMenuItem_Click);
            // 
            // ニコニコ動画のTOPToolStripMenuItem
            // 
            this.ニコニコ動画のTOPToolStripMenuItem.Name = "ニコニコ動画のTOPToolStripMenuItem";
            this.ニコニコ動画のTOPToolStripMenuItem.Text = "ニコニコ動画のTOP";
            this.ニコニコ動画のTOPToolStripMenuItem.Click += new System.EventHandler(this.ニコニコ動画のTOPToolStripMenuItem_Click);
            // 
            // dailymotionのTOPToolStripMenuItem
            // 
            this.dailymotionのTOPToolStripMenuItem.Name = "dailymotionのTOPToolStripMenuItem";
            this.dailymotionのTOPToolStripMenuItem.Text = "DailymotionのTOP";
            this.dailymotionのTOPToolStripMenuItem.Click += new System.EventHandler(this.dailymotionのTOPToolStripMenuItem_Click);
            // 
            // uSTREAMのTOPToolStripMenuItem
            // 
            this.uSTREAMのTOPToolStripMenuItem.Name = "uSTREAMのTOPToolStripMenuItem";
            this.uSTREAMのTOPToolStripMenuItem.Text = "USTREAMのTOP";
            this.uSTREAMのTOPToolStripMenuItem.Click += new System.EventHandler(this.uSTREAMのTOPToolStripMenuItem_Click);
            // 
            // fC2動画のTOPToolStripMenuItem
            // 
            this.fC2動画のTOPToolStripMenuItem.Name = "fC2動画のTOPToolStripMenuItem";
            this.fC2動画のTOPToolStripMenuItem.Text = "FC2動画のTOP";
            this.fC2動画のTOPToolStripMenuItem.Click += new System.EventHandler(this.fC2動画のTOPToolStripMenuItem_Click);
            // 
            // contextMenuStripMovieGet
            // 
            this.contextMenuStripMovieGet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForIPodToolStripMenuItem,
            this.ForIPhoneToolStripMenuItem,
            this.ForIPadToolStripMenuItem,
            this.androidスマートフォン用ToolStripMenuItem,
            this.pSP用ToolStripMenuItem,
            this.wALKMAN用ToolStripMenuItem,
            this.ToFileToolStripMenuItem});
            this.contextMenuStripMovieGet.Name = "contextMenuStripMovieGet";
            // 
            // ForIPodToolStripMenuItem
            // 
            this.ForIPodToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForIPodHighQualitySizeNomalToolStripMenuItem,
            this.ForIPodHighQualitySizeWideToolStripMenuItem,
            this.ForIPodStandardSizeNomalToolStripMenuItem,
            this.ForIPodStandardSizeWideToolStripMenuItem});
            this.ForIPodToolStripMenuItem.Name = "ForIPodToolStripMenuItem";
            this.ForIPodToolStripMenuItem.Text = "iPod用";
            // 
            // ForIPodHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForIPodHighQualitySizeNomalToolStripMenuItem.Name = "ForIPodHighQualitySizeNomalToolStripMenuItem";
            this.ForIPodHighQualitySizeNomalToolStripMenuItem.Tag = "20";
            this.ForIPodHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForIPodHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPodHighQualitySizeWideToolStripMenuItem
            // 
            this.ForIPodHighQualitySizeWideToolStripMenuItem.Name = "ForIPodHighQualitySizeWideToolStripMenuItem";
            this.ForIPodHighQualitySizeWideToolStripMenuItem.Tag = "21";
            this.ForIPodHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForIPodHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPodStandardSizeNomalToolStripMenuItem
            // 
            this.ForIPodStandardSizeNomalToolStripMenuItem.Name = "ForIPodStandardSizeNomalToolStripMenuItem";
            this.ForIPodStandardSizeNomalToolStripMenuItem.Tag = "10";
            this.ForIPodStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForIPodStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPodStandardSizeWideToolStripMenuItem
            // 
            this.ForIPodStandardSizeWideToolStripMenuItem.Name = "ForIPodStandardSizeWideToolStripMenuItem";
            this.ForIPodStandardSizeWideToolStripMenuItem.Tag = "11";
            this.ForIPodStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForIPodStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPhoneToolStripMenuItem
            // 
            this.ForIPhoneToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem,
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem,
            this.ForIPhoneStandardSizeNomalToolStripMenuItem,
            this.ForIPhoneStandardSizeWideToolStripMenuItem,
            this.ForIPhoneNoConvertToolStripMenuItem});
            this.ForIPhoneToolStripMenuItem.Name = "ForIPhoneToolStripMenuItem";
            this.ForIPhoneToolStripMenuItem.Text = "iPhone・iPod touch用";
            // 
            // ForIPhoneHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem.Name = "ForIPhoneHighQualitySizeNomalToolStripMenuItem";
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem.Tag = "40";
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForIPhoneHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPhoneHighQualitySizeWideToolStripMenuItem
            // 
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem.Name = "ForIPhoneHighQualitySizeWideToolStripMenuItem";
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem.Tag = "41";
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForIPhoneHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPhoneStandardSizeNomalToolStripMenuItem
            // 
            this.ForIPhoneStandardSizeNomalToolStripMenuItem.Name = "ForIPhoneStandardSizeNomalToolStripMenuItem";
            this.ForIPhoneStandardSizeNomalToolStripMenuItem.Tag = "30";
            this.ForIPhoneStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForIPhoneStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPhoneStandardSizeWideToolStripMenuItem
            // 
            this.ForIPhoneStandardSizeWideToolStripMenuItem.Name = "ForIPhoneStandardSizeWideToolStripMenuItem";
            this.ForIPhoneStandardSizeWideToolStripMenuItem.Tag = "31";
            this.ForIPhoneStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForIPhoneStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPhoneNoConvertToolStripMenuItem
            // 
            this.ForIPhoneNoConvertToolStripMenuItem.Name = "ForIPhoneNoConvertToolStripMenuItem";
            this.ForIPhoneNoConvertToolStripMenuItem.Tag = "120";
            this.ForIPhoneNoConvertToolStripMenuItem.Text = "無変換";
            this.ForIPhoneNoConvertToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPadToolStripMenuItem
            // 
            this.ForIPadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForIPadHighQualitySizeNomalToolStripMenuItem,
            this.ForIPadHighQualitySizeWideToolStripMenuItem,
            this.ForIPadStandardSizeNomalToolStripMenuItem,
            this.ForIPadStandardSizeWideToolStripMenuItem,
            this.ForIPadNoConvertToolStripMenuItem});
            this.ForIPadToolStripMenuItem.Name = "ForIPadToolStripMenuItem";
            this.ForIPadToolStripMenuItem.Text = "iPad用";
            // 
            // ForIPadHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForIPadHighQualitySizeNomalToolStripMenuItem.Name = "ForIPadHighQualitySizeNomalToolStripMenuItem";
            this.ForIPadHighQualitySizeNomalToolStripMenuItem.Tag = "90";
            this.ForIPadHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForIPadHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPadHighQualitySizeWideToolStripMenuItem
            // 
            this.ForIPadHighQualitySizeWideToolStripMenuItem.Name = "ForIPadHighQualitySizeWideToolStripMenuItem";
            this.ForIPadHighQualitySizeWideToolStripMenuItem.Tag = "91";
            this.ForIPadHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForIPadHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPadStandardSizeNomalToolStripMenuItem
            // 
            this.ForIPadStandardSizeNomalToolStripMenuItem.Name = "ForIPadStandardSizeNomalToolStripMenuItem";
            this.ForIPadStandardSizeNomalToolStripMenuItem.Tag = "100";
            this.ForIPadStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForIPadStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPadStandardSizeWideToolStripMenuItem
            // 
            this.ForIPadStandardSizeWideToolStripMenuItem.Name = "ForIPadStandardSizeWideToolStripMenuItem";
            this.ForIPadStandardSizeWideToolStripMenuItem.Tag = "101";
            this.ForIPadStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForIPadStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForIPadNoConvertToolStripMenuItem
            // 
            this.ForIPadNoConvertToolStripMenuItem.Name = "ForIPadNoConvertToolStripMenuItem";
            this.ForIPadNoConvertToolStripMenuItem.Tag = "140";
            this.ForIPadNoConvertToolStripMenuItem.Text = "無変換";
            this.ForIPadNoConvertToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // androidスマートフォン用ToolStripMenuItem
            // 
            this.androidスマートフォン用ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.スマートフォンサイズToolStripMenuItem,
            this.タブレットサイズToolStripMenuItem});
            this.androidスマートフォン用ToolStripMenuItem.Name = "androidスマートフォン用ToolStripMenuItem";
            this.androidスマートフォン用ToolStripMenuItem.Text = "Androidスマートフォン用";
            // 
            // スマートフォンサイズToolStripMenuItem
            // 
            this.スマートフォンサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem,
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem,
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem,
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem,
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem});
            this.スマートフォンサイズToolStripMenuItem.Name = "スマートフォンサイズToolStripMenuItem";
            this.スマートフォンサイズToolStripMenuItem.Text = "スマートフォンサイズ";
            // 
            // ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Name = "ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem";
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Tag = "160";
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForAndroidSmartphoneHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem
            // 
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Name = "ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem";
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Tag = "161";
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForAndroidSmartphoneHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem
            // 
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem.Name = "ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem";
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem.Tag = "150";
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForAndroidSmartphoneStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidSmartphoneStandardSizeWideToolStripMenuItem
            // 
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem.Name = "ForAndroidSmartphoneStandardSizeWideToolStripMenuItem";
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem.Tag = "151";
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForAndroidSmartphoneStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidSmartphoneNoConvertToolStripMenuItem
            // 
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem.Name = "ForAndroidSmartphoneNoConvertToolStripMenuItem";
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem.Tag = "170";
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem.Text = "無変換";
            this.ForAndroidSmartphoneNoConvertToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // タブレットサイズToolStripMenuItem
            // 
            this.タブレットサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem,
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem,
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem,
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem,
            this.ForAndroidTabletNoConvertToolStripMenuItem});
            this.タブレットサイズToolStripMenuItem.Name = "タブレットサイズToolStripMenuItem";
            this.タブレットサイズToolStripMenuItem.Text = "タブレットサイズ";
            // 
            // ForAndroidTabletHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Name = "ForAndroidTabletHighQualitySizeNomalToolStripMenuItem";
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Tag = "190";
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForAndroidTabletHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidTabletHighQualitySizeWideToolStripMenuItem
            // 
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Name = "ForAndroidTabletHighQualitySizeWideToolStripMenuItem";
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Tag = "191";
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForAndroidTabletHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidTabletStandardSizeNomalToolStripMenuItem
            // 
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem.Name = "ForAndroidTabletStandardSizeNomalToolStripMenuItem";
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem.Tag = "180";
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForAndroidTabletStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidTabletStandardSizeWideToolStripMenuItem
            // 
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem.Name = "ForAndroidTabletStandardSizeWideToolStripMenuItem";
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem.Tag = "181";
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForAndroidTabletStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForAndroidTabletNoConvertToolStripMenuItem
            // 
            this.ForAndroidTabletNoConvertToolStripMenuItem.Name = "ForAndroidTabletNoConvertToolStripMenuItem";
            this.ForAndroidTabletNoConvertToolStripMenuItem.Tag = "200";
            this.ForAndroidTabletNoConvertToolStripMenuItem.Text = "無変換";
            this.ForAndroidTabletNoConvertToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // pSP用ToolStripMenuItem
            // 
            this.pSP用ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForPspHighQualitySizeNomalToolStripMenuItem,
            this.ForPspHighQualitySizeWideToolStripMenuItem,
            this.ForPspStandardSizeNomalToolStripMenuItem,
            this.ForPspStandardSizeWideToolStripMenuItem});
            this.pSP用ToolStripMenuItem.Name = "pSP用ToolStripMenuItem";
            this.pSP用ToolStripMenuItem.Text = "PSP用";
            // 
            // ForPspHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForPspHighQualitySizeNomalToolStripMenuItem.Name = "ForPspHighQualitySizeNomalToolStripMenuItem";
            this.ForPspHighQualitySizeNomalToolStripMenuItem.Tag = "220";
            this.ForPspHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForPspHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForPspHighQualitySizeWideToolStripMenuItem
            // 
            this.ForPspHighQualitySizeWideToolStripMenuItem.Name = "ForPspHighQualitySizeWideToolStripMenuItem";
            this.ForPspHighQualitySizeWideToolStripMenuItem.Tag = "221";
            this.ForPspHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForPspHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForPspStandardSizeNomalToolStripMenuItem
            // 
            this.ForPspStandardSizeNomalToolStripMenuItem.Name = "ForPspStandardSizeNomalToolStripMenuItem";
            this.ForPspStandardSizeNomalToolStripMenuItem.Tag = "210";
            this.ForPspStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForPspStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForPspStandardSizeWideToolStripMenuItem
            // 
            this.ForPspStandardSizeWideToolStripMenuItem.Name = "ForPspStandardSizeWideToolStripMenuItem";
            this.ForPspStandardSizeWideToolStripMenuItem.Tag = "211";
            this.ForPspStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForPspStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // wALKMAN用ToolStripMenuItem
            // 
            this.wALKMAN用ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem,
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem,
            this.ForWalkmanStandardSizeNomalToolStripMenuItem,
            this.ForWalkmanStandardSizeWideToolStripMenuItem});
            this.wALKMAN用ToolStripMenuItem.Name = "wALKMAN用ToolStripMenuItem";
            this.wALKMAN用ToolStripMenuItem.Text = "WALKMAN用";
            // 
            // ForWalkmanHighQualitySizeNomalToolStripMenuItem
            // 
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem.Name = "ForWalkmanHighQualitySizeNomalToolStripMenuItem";
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem.Tag = "270";
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem.Text = "高画質 (4:3)";
            this.ForWalkmanHighQualitySizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForWalkmanHighQualitySizeWideToolStripMenuItem
            // 
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem.Name = "ForWalkmanHighQualitySizeWideToolStripMenuItem";
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem.Tag = "271";
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ForWalkmanHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForWalkmanStandardSizeNomalToolStripMenuItem
            // 
            this.ForWalkmanStandardSizeNomalToolStripMenuItem.Name = "ForWalkmanStandardSizeNomalToolStripMenuItem";
            this.ForWalkmanStandardSizeNomalToolStripMenuItem.Tag = "280";
            this.ForWalkmanStandardSizeNomalToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ForWalkmanStandardSizeNomalToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ForWalkmanStandardSizeWideToolStripMenuItem
            // 
            this.ForWalkmanStandardSizeWideToolStripMenuItem.Name = "ForWalkmanStandardSizeWideToolStripMenuItem";
            this.ForWalkmanStandardSizeWideToolStripMenuItem.Tag = "281";
            this.ForWalkmanStandardSizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ForWalkmanStandardSizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ToFileToolStripMenuItem
            // 
            this.ToFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeiPodToolStripMenuItem,
            this.ToFileiPhoneiPodTouchToolStripMenuItem,
            this.ToFileiPadToolStripMenuItem,
            this.pSPサイズToolStripMenuItem,
            this.pSVITAサイズToolStripMenuItem,
            this.wALKMANサイズToolStripMenuItem,
            this.ToFileNoChangeToolStripMenuItem});
            this.ToFileToolStripMenuItem.Name = "ToFileToolStripMenuItem";
            this.ToFileToolStripMenuItem.Text = "ファイルに保存";
            // 
            // ToFileSizeiPodToolStripMenuItem
            // 
            this.ToFileSizeiPodToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem});
            this.ToFileSizeiPodToolStripMenuItem.Name = "ToFileSizeiPodToolStripMenuItem";
            this.ToFileSizeiPodToolStripMenuItem.Text = "iPodサイズ";
            // 
            // ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Tag = "20";
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizeiPodHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPodHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPodHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Tag = "21";
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizeiPodHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem.Tag = "10";
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizeiPodNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem.Tag = "11";
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizeiPodNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileiPhoneiPodTouchToolStripMenuItem
            // 
            this.ToFileiPhoneiPodTouchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem});
            this.ToFileiPhoneiPodTouchToolStripMenuItem.Name = "ToFileiPhoneiPodTouchToolStripMenuItem";
            this.ToFileiPhoneiPodTouchToolStripMenuItem.Text = "iPhone・iPod touchサイズ";
            // 
            // ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Tag = "40";
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizeiPhoneHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Tag = "41";
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizeiPhoneHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem.Tag = "30";
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizeiPhoneNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem.Tag = "31";
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizeiPhoneNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileiPadToolStripMenuItem
            // 
            this.ToFileiPadToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem});
            this.ToFileiPadToolStripMenuItem.Name = "ToFileiPadToolStripMenuItem";
            this.ToFileiPadToolStripMenuItem.Text = "iPadサイズ";
            // 
            // ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Tag = "90";
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizeiPadHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPadHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPadHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Tag = "91";
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizeiPadHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem.Tag = "100";
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizeiPadNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem.Tag = "101";
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizeiPadNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // pSPサイズToolStripMenuItem
            // 
            this.pSPサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem});
            this.pSPサイズToolStripMenuItem.Name = "pSPサイズToolStripMenuItem";
            this.pSPサイズToolStripMenuItem.Text = "PSPサイズ";
            // 
            // ToFileSizePspHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizePspHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Tag = "220";
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizePspHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizePspHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizePspHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem.Tag = "221";
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizePspHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizePspNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizePspNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem.Tag = "210";
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizePspNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizePspNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizePspNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem.Tag = "211";
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizePspNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // pSVITAサイズToolStripMenuItem
            // 
            this.pSVITAサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem});
            this.pSVITAサイズToolStripMenuItem.Name = "pSVITAサイズToolStripMenuItem";
            this.pSVITAサイズToolStripMenuItem.Text = "PSVITAサイズ";
            // 
            // ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Tag = "240";
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizeVitaHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeVitaHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizeVitaHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Tag = "241";
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizeVitaHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem.Tag = "230";
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizeVitaNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem.Tag = "231";
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizeVitaNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // wALKMANサイズToolStripMenuItem
            // 
            this.wALKMANサイズToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem,
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem,
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem});
            this.wALKMANサイズToolStripMenuItem.Name = "wALKMANサイズToolStripMenuItem";
            this.wALKMANサイズToolStripMenuItem.Text = "WALKMANサイズ";
            // 
            // ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Tag = "270";
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Text = "高画質 (4:3)";
            this.ToFileSizeWalkmanHighQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Name = "ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem";
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Tag = "271";
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Text = "高画質 (16:9)";
            this.ToFileSizeWalkmanHighQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem
            // 
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem.Name = "ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem";
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem.Tag = "280";
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem.Text = "標準画質 (4:3)";
            this.ToFileSizeWalkmanNomalQualitySizeStandardToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem
            // 
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem.Name = "ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem";
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem.Tag = "281";
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem.Text = "標準画質 (16:9)";
            this.ToFileSizeWalkmanNomalQualitySizeWideToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileNoChangeToolStripMenuItem
            // 
            this.ToFileNoChangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileNoChangeHighQualityToolStripMenuItem,
            this.ToFileNoChangeStandardQualityToolStripMenuItem});
            this.ToFileNoChangeToolStripMenuItem.Name = "ToFileNoChangeToolStripMenuItem";
            this.ToFileNoChangeToolStripMenuItem.Text = "サイズ変更なし";
            // 
            // ToFileNoChangeHighQualityToolStripMenuItem
            // 
            this.ToFileNoChangeHighQualityToolStripMenuItem.Name = "ToFileNoChangeHighQualityToolStripMenuItem";
            this.ToFileNoChangeHighQualityToolStripMenuItem.Tag = "60";
            this.ToFileNoChangeHighQualityToolStripMenuItem.Text = "高画質";
            this.ToFileNoChangeHighQualityToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileNoChangeStandardQualityToolStripMenuItem
            // 
            this.ToFileNoChangeStandardQualityToolStripMenuItem.Name = "ToFileNoChangeStandardQualityToolStripMenuItem";
            this.ToFileNoChangeStandardQualityToolStripMenuItem.Tag = "50";
            this.ToFileNoChangeStandardQualityToolStripMenuItem.Text = "標準画質";
            this.ToFileNoChangeStandardQualityToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // contextMenuStripMusicGet
            // 
            this.contextMenuStripMusicGet.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.iTunesへインポートToolStripMenuItem,
            this.ファイルに保存ToolStripMenuItem,
            this.androidへ転送ToolStripMenuItem,
            this.pSPへ転送ToolStripMenuItem});
            this.contextMenuStripMusicGet.Name = "contextMenuStripMusicGet";
            // 
            // iTunesへインポートToolStripMenuItem
            // 
            this.iTunesへインポートToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToiTunesHighQualityToolStripMenuItem,
            this.ToiTunesStandardQualityToolStripMenuItem});
            this.iTunesへインポートToolStripMenuItem.Name = "iTunesへインポートToolStripMenuItem";
            this.iTunesへインポートToolStripMenuItem.Text = "iTunesへインポート";
            // 
            // ToiTunesHighQualityToolStripMenuItem
            // 
            this.ToiTunesHighQualityToolStripMenuItem.Name = "ToiTunesHighQualityToolStripMenuItem";
            this.ToiTunesHighQualityToolStripMenuItem.Tag = "71";
            this.ToiTunesHighQualityToolStripMenuItem.Text = "高音質";
            this.ToiTunesHighQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ToiTunesStandardQualityToolStripMenuItem
            // 
            this.ToiTunesStandardQualityToolStripMenuItem.Name = "ToiTunesStandardQualityToolStripMenuItem";
            this.ToiTunesStandardQualityToolStripMenuItem.Tag = "70";
            this.ToiTunesStandardQualityToolStripMenuItem.Text = "標準音質";
            this.ToiTunesStandardQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ファイルに保存ToolStripMenuItem
            // 
            this.ファイルに保存ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToFileHighQualityToolStripMenuItem,
            this.ToFileStandardQualityToolStripMenuItem});
            this.ファイルに保存ToolStripMenuItem.Name = "ファイルに保存ToolStripMenuItem";
            this.ファイルに保存ToolStripMenuItem.Text = "ファイルに保存";
            // 
            // ToFileHighQualityToolStripMenuItem
            // 
            this.ToFileHighQualityToolStripMenuItem.Name = "ToFileHighQualityToolStripMenuItem";
            this.ToFileHighQualityToolStripMenuItem.Tag = "81";
            this.ToFileHighQualityToolStripMenuItem.Text = "高音質";
            this.ToFileHighQualityToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // ToFileStandardQualityToolStripMenuItem
            // 
            this.ToFileStandardQualityToolStripMenuItem.Name = "ToFileStandardQualityToolStripMenuItem";
            this.ToFileStandardQualityToolStripMenuItem.Tag = "80";
            this.ToFileStandardQualityToolStripMenuItem.Text = "標準音質";
            this.ToFileStandardQualityToolStripMenuItem.Click += new System.EventHandler(this.ToFileToolStripMenuItem_Click);
            // 
            // androidへ転送ToolStripMenuItem
            // 
            this.androidへ転送ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToAndroidHighQualityToolStripMenuItem,
            this.ToAndroidStandardQualityToolStripMenuItem});
            this.androidへ転送ToolStripMenuItem.Name = "androidへ転送ToolStripMenuItem";
            this.androidへ転送ToolStripMenuItem.Text = "Androidへ転送";
            // 
            // ToAndroidHighQualityToolStripMenuItem
            // 
            this.ToAndroidHighQualityToolStripMenuItem.Name = "ToAndroidHighQualityToolStripMenuItem";
            this.ToAndroidHighQualityToolStripMenuItem.Tag = "251";
            this.ToAndroidHighQualityToolStripMenuItem.Text = "高音質";
            this.ToAndroidHighQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ToAndroidStandardQualityToolStripMenuItem
            // 
            this.ToAndroidStandardQualityToolStripMenuItem.Name = "ToAndroidStandardQualityToolStripMenuItem";
            this.ToAndroidStandardQualityToolStripMenuItem.Tag = "250";
            this.ToAndroidStandardQualityToolStripMenuItem.Text = "標準音質";
            this.ToAndroidStandardQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // pSPへ転送ToolStripMenuItem
            // 
            this.pSPへ転送ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToPspHighQualityToolStripMenuItem,
            this.ToPspStandardQualityToolStripMenuItem});
            this.pSPへ転送ToolStripMenuItem.Name = "pSPへ転送ToolStripMenuItem";
            this.pSPへ転送ToolStripMenuItem.Text = "PSPへ転送";
            // 
            // ToPspHighQualityToolStripMenuItem
            // 
            this.ToPspHighQualityToolStripMenuItem.Name = "ToPspHighQualityToolStripMenuItem";
            this.ToPspHighQualityToolStripMenuItem.Tag = "261";
            this.ToPspHighQualityToolStripMenuItem.Text = "高音質";
            this.ToPspHighQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // ToPspStandardQualityToolStripMenuItem
            // 
            this.ToPspStandardQualityToolStripMenuItem.Name = "ToPspStandardQualityToolStripMenuItem";
            this.ToPspStandardQualityToolStripMenuItem.Tag = "260";
            this.ToPspStandardQualityToolStripMenuItem.Text = "標準音質";
            this.ToPspStandardQualityToolStripMenuItem.Click += new System.EventHandler(this.ToiTunesToolStripMenuItem_Click);
            // 
            // contextMenuStripEditList
            // 
            this.contextMenuStripEditList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UpItemToolStripMenuItem,
            this.DownItemToolStripMenuItem,
            this.DelItemToolStripMenuItem});
            this.contextMenuStripEditList.Name = "contextMenuStripEditList";
            // 
            // UpItemToolStripMenuItem
            // 
            this.UpItemToolStripMenuItem.Name = "UpItemToolStripMenuItem";
            this.UpItemToolStripMenuItem.Text = "上へ";
            this.UpItemToolStripMenuItem.Click += new System.EventHandler(this.BtnUpItem_Click);
            // 
            // DownItemToolStripMenuItem
            // 
            this.DownItemToolStripMenuItem.Name = "DownItemToolStripMenuItem";
            this.DownItemToolStripMenuItem.Text = "下へ";
            this.DownItemToolStripMenuItem.Click += new System.EventHandler(this.BtnDownItem_Click);
            // 
            // DelItemToolStripMenuItem
            // 
            this.DelItemToolStripMenuItem.Name = "DelItemToolStripMenuItem";
            this.DelItemToolStripMenuItem.Text = "削除";
            this.DelItemToolStripMenuItem.Click += new System.EventHandler(this.BtnDelItem_Click);
            // 
            // saveFileDialogMovie
            // 
            this.saveFileDialogMovie.Filter = "MP4 (*.mp4)|*.mp4|MPEG1 (*.mpg)|*.mpg|QuickTime (*.mov)|*.mov";
            // 
            // saveFileDialogMusic
            // 
            this.saveFileDialogMusic.Filter = "MP3 (*.mp3)|*.mp3";
            // 
            // saveFileDialogNoResize
            // 
            this.saveFileDialogNoResize.Filter = "無変換 (*.flv)|*.flv|MP4 (*.mp4)|*.mp4|MPEG1 (*.mpg)|*.mpg|QuickTime (*.mov)|*.mov";
            // 
            // process
            // 
            this.process.StartInfo.CreateNoWindow = true;
            this.process.StartInfo.FileName = "ffmpeg";
            this.process.StartInfo.RedirectStandardError = true;
            this.process.StartInfo.UseShellExecute = false;
            this.process.SynchronizingObject = this;
            // 
            // import
            // 
            this.import.StartInfo.CreateNoWindow = true;
            this.import.StartInfo.FileName = "itunes-import";
            this.import.StartInfo.RedirectStandardOutput = true;
            this.import.StartInfo.UseShellExecute = false;
            this.import.SynchronizingObject = this;
            // 
            // processDelCookie
            // 
            this.processDelCookie.StartInfo.CreateNoWindow = true;
            this.processDelCookie.StartInfo.FileName = "delete-cookie";
            this.processDelCookie.StartInfo.UseShellExecute = false;
            this.processDelCookie.SynchronizingObject = this;
            // 
            // process_mtpEnum
            // 
            this.process_mtpEnum.StartInfo.CreateNoWindow = true;
            this.process_mtpEnum.StartInfo.FileName = "mtp-enum";
            this.process_mtpEnum.StartInfo.UseShellExecute = false;
            this.process_mtpEnum.SynchronizingObject = this;
            // 
            // process_mtpTra
            // 
            this.process_mtpTra.StartInfo.CreateNoWindow = true;
            this.process_mtpTra.StartInfo.FileName = "mtp-transfer";
            this.process_mtpTra.StartInfo.UseShellExecute = false;
            this.process_mtpTra.SynchronizingObject = this;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.webBrowser2);
            this.Controls.Add(this.webBrowserJS);
            this.Controls.Add(this.webBrowserFc2);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "動画ダウンロード";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStripHome.ResumeLayout(false);
            this.contextMenuStripMovieGet.ResumeLayout(false);
            this.contextMenuStripMusicGet.ResumeLayout(false);
            this.contextMenuStripEditList.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
