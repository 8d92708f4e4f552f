using App.Text;
using MitaVik.WinFormUI.LibsWithCodes;

namespace MitaVik.WinFormUI
{
    partial class frmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 准备控件的基础界面
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this._indexFolderButton = new System.Windows.Forms.Button();
            this._data = new MitaVik.WinFormUI.RowMergeView();
            this._data_Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._copySelectedItem = new System.Windows.Forms.ToolStripMenuItem();
            this._deleteChoicedItem = new System.Windows.Forms.ToolStripMenuItem();
            this._serverPositionItem = new System.Windows.Forms.ToolStripMenuItem();
            this._playImportedChoicedItem = new System.Windows.Forms.ToolStripMenuItem();
            this._albumIntroductionItem = new System.Windows.Forms.ToolStripMenuItem();
            this._viewOriginalCoverItem = new System.Windows.Forms.ToolStripMenuItem();
            this._showSelectedAlbumItem = new System.Windows.Forms.ToolStripMenuItem();
            this._gotoMediaPlayer = new System.Windows.Forms.ToolStripMenuItem();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._btnCancel = new System.Windows.Forms.Button();
            this._folderSearchBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this._cleanIndexButton = new System.Windows.Forms.Button();
            this._cleanAllButton = new System.Windows.Forms.Button();
            this._groupBox = new System.Windows.Forms.GroupBox();
            this._searchHistoryComboBox = new MitaVik.WinFormUI.LibsWithCodes.HistoryComboBox();
            this._picDonate = new System.Windows.Forms.PictureBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._data)).BeginInit();
            this._data_Menu.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this._groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picDonate)).BeginInit();
            this.SuspendLayout();
            // 
            // _indexFolderButton
            // 
            resources.ApplyResources(this._indexFolderButton, EncodedStrings.GetString126());
            this._indexFolderButton.Name = EncodedStrings.GetString126();
            this._indexFolderButton.UseVisualStyleBackColor = true;
            this._indexFolderButton.Click += new System.EventHandler(this.OnFolderSearchClicked);
            // 
            // _data
            // 
            resources.ApplyResources(this._data, EncodedStrings.GetString127());
            this._data.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._data.Name = EncodedStrings.GetString127();
            this._data.RowTemplate.Height = 23;
            this._data.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._data.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnCellBeginEdit);
            this._data.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellDoubleClick);
            this._data.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this._data.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnRightMenuPopped);
            this._data.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler(this.OnCellToolTipTextNeeded);
            this._data.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.OnColumnWidthChanged);
            // 
            // _data_Menu
            // 
            this._data_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._copySelectedItem,
            this._deleteChoicedItem,
            this._serverPositionItem,
            this._playImportedChoicedItem,
            this._albumIntroductionItem,
            this._viewOriginalCoverItem,
            this._showSelectedAlbumItem,
            this._gotoMediaPlayer});
            this._data_Menu.Name = EncodedStrings.GetString128();
            resources.ApplyResources(this._data_Menu, EncodedStrings.GetString128());
            // 
            // _copySelectedItem
            // 
            this._copySelectedItem.Name = EncodedStrings.GetString129();
            resources.ApplyResources(this._copySelectedItem, EncodedStrings.GetString129());
            this._copySelectedItem.Click += new System.EventHandler(this.OnCopyChoicedClick);
            // 
            // _deleteChoicedItem
            // 
            this._deleteChoicedItem.Name = EncodedStrings.GetString130();
            resources.ApplyResources(this._deleteChoicedItem, EncodedStrings.GetString130());
            this._deleteChoicedItem.Click += new System.EventHandler(this.OnDeleteChoiceClicked);
            // 
            // _serverPositionItem
            // 
            this._serverPositionItem.Name = EncodedStrings.GetString131();
            resources.ApplyResources(this._serverPositionItem, EncodedStrings.GetString131());
            this._serverPositionItem.Click += new System.EventHandler(this.OnServerPositionClicked);
            // 
            // _playImportedChoicedItem
            // 
            this._playImportedChoicedItem.Name = EncodedStrings.GetString132();
            resources.ApplyResources(this._playImportedChoicedItem, EncodedStrings.GetString132());
            this._playImportedChoicedItem.Click += new System.EventHandler(this.OnMenuPlayClick);
            // 
            // _albumIntroductionItem
            // 
            this._albumIntroductionItem.Name = EncodedStrings.GetString133();
            resources.ApplyResources(this._albumIntroductionItem, EncodedStrings.GetString133());
            this._albumIntroductionItem.Click += new System.EventHandler(this.OnAlbumIntroductionClicked);
            // 
            // _viewOriginalCoverItem
            // 
            this._viewOriginalCoverItem.Name = EncodedStrings.GetString134();
            resources.ApplyResources(this._viewOriginalCoverItem, EncodedStrings.GetString134());
            this._viewOriginalCoverItem.Click += new System.EventHandler(this.OnShowBigPhotoClick);
            // 
            // _showSelectedAlbumItem
            // 
            this._showSelectedAlbumItem.Name = EncodedStrings.GetString135();
            resources.ApplyResources(this._showSelectedAlbumItem, EncodedStrings.GetString135());
            this._showSelectedAlbumItem.Click += new System.EventHandler(this.OnShowAllSongClicked);
            // 
            // _gotoMediaPlayer
            // 
            this._gotoMediaPlayer.Name = EncodedStrings.GetString136();
            resources.ApplyResources(this._gotoMediaPlayer, EncodedStrings.GetString136());
            this._gotoMediaPlayer.Click += new System.EventHandler(this.OnShowByStorageLabelClicked);
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._statusLabel,
            this._progressBar});
            this._statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this._statusStrip, EncodedStrings.GetString137());
            this._statusStrip.Name = EncodedStrings.GetString137();
            // 
            // _statusLabel
            // 
            resources.ApplyResources(this._statusLabel, EncodedStrings.GetString138());
            this._statusLabel.Margin = new System.Windows.Forms.Padding(10, 3, 0, 2);
            this._statusLabel.Name = EncodedStrings.GetString138();
            // 
            // _progressBar
            // 
            this._progressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            resources.ApplyResources(this._progressBar, EncodedStrings.GetString139());
            this._progressBar.Margin = new System.Windows.Forms.Padding(1, 3, 10, 3);
            this._progressBar.MarqueeAnimationSpeed = 20;
            this._progressBar.Name = EncodedStrings.GetString139();
            this._progressBar.Step = 1;
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, EncodedStrings.GetString19());
            this._btnCancel.Name = EncodedStrings.GetString19();
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // _folderSearchBrowser
            // 
            resources.ApplyResources(this._folderSearchBrowser, EncodedStrings.GetString140());
            // 
            // _cleanIndexButton
            // 
            resources.ApplyResources(this._cleanIndexButton, EncodedStrings.GetString141());
            this._cleanIndexButton.Name = EncodedStrings.GetString141();
            this._cleanIndexButton.UseVisualStyleBackColor = true;
            this._cleanIndexButton.Click += new System.EventHandler(this.OnCleanIndexClicked);
            // 
            // _cleanAllButton
            // 
            resources.ApplyResources(this._cleanAllButton, EncodedStrings.GetString142());
            this._cleanAllButton.Name = EncodedStrings.GetString142();
            this._cleanAllButton.UseVisualStyleBackColor = true;
            this._cleanAllButton.Click += new System.EventHandler(this.OnCleanAllClicked);
            // 
            // _groupBox
            // 
            this._groupBox.Controls.Add(this._searchHistoryComboBox);
            this._groupBox.Controls.Add(this._cleanAllButton);
            this._groupBox.Controls.Add(this._indexFolderButton);
            this._groupBox.Controls.Add(this._cleanIndexButton);
            this._groupBox.Controls.Add(this._btnCancel);
            resources.ApplyResources(this._groupBox, EncodedStrings.GetString143());
            this._groupBox.Name = EncodedStrings.GetString143();
            this._groupBox.TabStop = false;
            // 
            // _searchHistoryComboBox
            // 
            resources.ApplyResources(this._searchHistoryComboBox, EncodedStrings.GetString144());
            this._searchHistoryComboBox.Name = EncodedStrings.GetString144();
            this._searchHistoryComboBox.GoSearch += new System.EventHandler(this.OnSearchClicked);
            // 
            // _picDonate
            // 
            resources.ApplyResources(this._picDonate, EncodedStrings.GetString145());
            this._picDonate.Cursor = System.Windows.Forms.Cursors.Hand;
            this._picDonate.Name = EncodedStrings.GetString145();
            this._picDonate.TabStop = false;
            this._toolTip.SetToolTip(this._picDonate, resources.GetString(EncodedStrings.GetString146()));
            this._picDonate.Click += new System.EventHandler(this.OnDonateClicked);
            // 
            // frmMain
            // 
            resources.ApplyResources(this, EncodedStrings.GetString23());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this._groupBox);
            this.Controls.Add(this._data);
            this.Controls.Add(this._picDonate);
            this.Name = EncodedStrings.GetString147();
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.OnActivated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this._data)).EndInit();
            this._data_Menu.ResumeLayout(false);
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this._groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._picDonate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 为“索引”准备后台线程
        /// </summary>
        private void InitBackgroundSetup()
        {
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;

            _worker.DoWork +=
                IndexingBackgroundThreadHandler;
            _worker.ProgressChanged +=
                IndexingBackgroundProgressChangedHandler;
            _worker.RunWorkerCompleted +=
                IndexingBackgroundWorkerCompletedHandler;
        }

        private System.ComponentModel.BackgroundWorker _worker = new System.ComponentModel.BackgroundWorker();
        private System.Windows.Forms.ToolStripButton _searchPreviousPageButton = new System.Windows.Forms.ToolStripButton();
        private System.Windows.Forms.ToolStripButton _searchNextPageButton = new System.Windows.Forms.ToolStripButton();
        private System.Windows.Forms.ToolStripTextBox _searchCurrentPageText = new System.Windows.Forms.ToolStripTextBox();
        private System.Windows.Forms.ToolStripLabel _searchPagePromptLabel = new System.Windows.Forms.ToolStripLabel();
        private System.Windows.Forms.ToolStripLabel _searchTotalPageText = new System.Windows.Forms.ToolStripLabel();
        private System.Windows.Forms.ToolStripButton _searchFirstPageButton = new System.Windows.Forms.ToolStripButton();
        private System.Windows.Forms.ToolStripButton _searchRefreshButton = new System.Windows.Forms.ToolStripButton();
        private System.Windows.Forms.ToolStripButton _searchLastPageButton = new System.Windows.Forms.ToolStripButton();
        private System.Windows.Forms.ToolStripSeparator separator1 = new System.Windows.Forms.ToolStripSeparator();
        private System.Windows.Forms.ToolStripSeparator separator2 = new System.Windows.Forms.ToolStripSeparator();

        private System.Windows.Forms.Button _indexFolderButton;
        private RowMergeView _data;
        private System.Windows.Forms.StatusStrip _statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _statusLabel;
        private System.Windows.Forms.ToolStripProgressBar _progressBar;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.FolderBrowserDialog _folderSearchBrowser;
        private System.Windows.Forms.Button _cleanIndexButton;
        private System.Windows.Forms.ContextMenuStrip _data_Menu;
        private System.Windows.Forms.ToolStripMenuItem _albumIntroductionItem;
        private System.Windows.Forms.ToolStripMenuItem _viewOriginalCoverItem;
        private System.Windows.Forms.ToolStripMenuItem _showSelectedAlbumItem;
        private System.Windows.Forms.ToolStripMenuItem _copySelectedItem;
        private System.Windows.Forms.ToolStripMenuItem _gotoMediaPlayer;
        private System.Windows.Forms.Button _cleanAllButton;
        private System.Windows.Forms.GroupBox _groupBox;
        private System.Windows.Forms.PictureBox _picDonate;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.ToolStripMenuItem _playImportedChoicedItem;
        private System.Windows.Forms.ToolStripMenuItem _deleteChoicedItem;
        private System.Windows.Forms.ToolStripMenuItem _serverPositionItem;
        private HistoryComboBox _searchHistoryComboBox;
    }
}
