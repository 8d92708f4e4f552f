/*
 * Runs the main window of a music-library indexer. The user picks a folder and a storage label,
 * and a plain thread collects cue sheets and loose audio files into _cueList and _extraList.
 * FolderSearchWork then starts the BackgroundWorker, which parses each cue into an album, inserts
 * all of them under _databaseLock, and reads the tags of the loose files into separate tracks.
 * Search, the page buttons and the deletes query the DAL classes on new threads and hand grid
 * binding and status text back through UIThread. Page numbers live only as text in two
 * status-strip items. _myConfig is loaded on Load, changed by the column events and saved on
 * closing.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;

using CueSharp;

using App.Text;

using MitaVik.Models;
using MitaVik.Business;
using MitaVik.SQLiteData;

using MitaVik.WinFormUI.Properties;

namespace MitaVik.WinFormUI
{
    /// <summary>
    ///  主窗体
    /// </summary>
    public partial class frmMain : FormBase
    {
        /// <summary>
        /// 线程
        /// </summary>
        private Thread _setupThread;

        /// <summary>
        /// 找到的cue文件
        /// </summary>
        private List<string> _cueList;

        /// <summary>
        /// 不在Cues中的音乐文件
        /// </summary>
        private List<string> _extraList;

        /// <summary>
        /// 每页显示的曲目数
        /// </summary>
        private const int PageSize = 500;
        /// <summary>
        /// 按下“取消”按钮
        /// </summary>
        public bool IsCancelIndex => _isCanceled;

        /// <summary>
        /// Set to false when an indexing run starts and to true by the Cancel button.
        /// FolderSearchWork checks it once the file search returns, and IsCancelIndex exposes it
        /// read-only.
        /// </summary>
        private bool _isCanceled;

        /// <summary>
        /// 存储标签
        /// </summary>
        private string _labelText = string.Empty;

        /// <summary>
        /// The trimmed, escaped text of the last search. The page buttons and Statistics pass it
        /// again, so moving between pages stays on the same query.
        /// </summary>
        private string _searchContent = string.Empty;

        /// <summary>
        /// Holds the saved column order and widths. OnLoad replaces it from the stored XML, the two
        /// column event handlers change it, BindTrackGrid applies it, and OnFormClosing writes it
        /// back.
        /// </summary>
        private ConfigModel _myConfig = new ConfigModel();


        /// <summary>
        /// 写入数据库时使用的锁
        /// </summary>
        private readonly object _databaseLock = new object();

        /// <summary>
        /// 说明文件的名称
        /// </summary>
        private static readonly string ReadmePath = EncodedStrings.GetString150();

        /// <summary>
        /// 无封面图片的名称
        /// </summary>
        public static readonly string NO_PHOTO_FILE_NAME = EncodedStrings.GetString151();

        /// <summary>
        /// 主窗体
        /// </summary>
        public frmMain()
        {
            // Must run first: PreparePage adds items to the _statusStrip created here, and the
            // lines below set properties on designer-built controls.
            InitializeComponent();
            // Attaches the worker handlers. It must run only once, because a second call would
            // attach every handler twice.
            InitBackgroundSetup();
            PreparePage();

            Icon = Resources.MainIcon;
            _picDonate.SizeMode = PictureBoxSizeMode.Zoom;
            _picDonate.Image = Resources.Donate;

            _data.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            _data.AllowUserToOrderColumns = true;
            _data.ColumnHeadersVisible = true;
            _data.RowHeadersVisible = false;
            _data.AllowUserToResizeRows = false;
            // Registers the cover column with RowMergeView by the same name that BindTrackGrid
            // gives the front-cover header.
            _data.MergeColumnNames.Add(EncodedStrings.GetString112());

            // Pressing Enter in the form clicks the history box's search button, which raises
            // GoSearch and so OnSearchClicked.
            AcceptButton = _searchHistoryComboBox.SearchButton;
            // Cancel stays off until OnFolderSearchClicked starts a run. DisableAll and
            // CancelHasDeleted turn it off again.
            _btnCancel.Enabled = false;
            // Hidden, so OnShowByStorageLabelClicked cannot be reached from the context menu while
            // this stays false.
            _gotoMediaPlayer.Visible = false;
            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_READY;

            // Both cache folders must exist before covers are written during indexing and before
            // RefreshShow saves the placeholder image.
            if (!Directory.Exists(AlbumBLL.ACTUAL_THUMB_FOLDER))
            {
                Directory.CreateDirectory(AlbumBLL.ACTUAL_THUMB_FOLDER);
            }
            if (!Directory.Exists(AlbumBLL.ACTUAL_ORIGINAL_FOLDER))
            {
                Directory.CreateDirectory(AlbumBLL.ACTUAL_ORIGINAL_FOLDER);
            }
        }

        /// <summary>
        /// 设置“索引“的状态
        /// </summary>
        private void SetIndexingStatus()
        {
            // Switches the bar from the marquee set when the folder search starts to blocks, so
            // the worker's ReportProgress values show as filled steps.
            _progressBar.Style = ProgressBarStyle.Blocks;
        }


        /// <summary>
        /// “索引”创建后台任务
        /// </summary>
        private void IndexingBackgroundThreadHandler(object _, DoWorkEventArgs e)
        {
            //用于向CUE库插入的专辑列表
            List<AlbumModel> albumList = new List<AlbumModel>(_cueList.Count);

            // Each cue is reported as i + 1, which is the count handled so far. SetLocatingStatus
            // set Maximum to _cueList.Count, so 40 cues drive the bar through 1 to 40.
            for (int i = 0; i < _cueList.Count; i++)
            {
                string cuePath = _cueList[i];

                //如果用户取消“索引”
                if (_worker.CancellationPending)
                {
                    // RunWorkerCompleted then sees Cancelled. Returning here skips the database
                    // write, so albums parsed before the cancel are dropped.
                    e.Cancel = true;
                    return;
                }

                //依次尝试不同编码读取cue文件
                bool isUTF8 = UTF8Checker.IsUTF8(cuePath);
                // Stays null if every parse attempt below throws.
                CueSheet sheet = null;

                //判断是不是UTF-8编码
                if (isUTF8)
                {
                    // Parse errors are swallowed so that the fallback encoding further down is
                    // still tried.
                    try
                    {
                        sheet = new CueSheet(cuePath, Encoding.UTF8);
                    }
                    catch { }
                }
                else
                {
                    // Used when UTF8Checker finds the file is not UTF-8. A throw here also leaves
                    // sheet null for the next attempt.
                    try
                    {
                        sheet = new CueSheet(cuePath, Encoding.GetEncoding(EncodedStrings.GetString47()));
                    }
                    catch { }
                }

                // A second encoding is tried only when the first attempt failed, whichever branch
                // above ran.
                if (sheet == null)
                {
                    try
                    {
                        sheet = new CueSheet(cuePath, Encoding.GetEncoding(EncodedStrings.GetString148()));
                    }
                    catch { }
                }

                // An unreadable cue adds no album, but progress still advances so the bar reaches
                // its maximum.
                if (sheet == null)
                {
                    //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                    UIThread(() => { _worker.ReportProgress(i + 1); });
                }
                else
                {
                    //构造专辑对象
                    AlbumModel albumModel = new AlbumModel();
                    //先赋值专辑对象里的属性
                    albumModel.AlbumCueSheet = sheet;
                    // The full path of the cue. Its folder is where the cover and introduction are
                    // looked for below.
                    albumModel.AlbumPath = cuePath;
                    // ProcessFrontCover fills both names through out; the thumbnail name goes to
                    // FrontCoverName and the uncompressed copy's name to FrontCoverOriginalName,
                    // and either may stay null when the folder has no cover.
                    string ori = null;
                    string path = null;
                    //把专辑的路径传进去，获取原图片和新图片的路径
                    AlbumBLL.ProcessFrontCover(Path.GetDirectoryName(cuePath), out ori, out path);
                    albumModel.FrontCoverName = path;//（新路径）最后就是有压缩的图片
                    albumModel.FrontCoverOriginalName = ori;//（原图片）最后就是无压缩的图片
                    //获取简介
                    albumModel.Introduction = AlbumBLL.GetAlbumIntroduction(Path.GetDirectoryName(cuePath));
                    // The label typed in the frmLabel dialog when the run started. Every album of
                    // this run gets it.
                    albumModel.StorageLabel = _labelText;
                    // Marks the album as indexed from a cue sheet. Loose tracks later get
                    // Constants.Separate.
                    albumModel.AlbumIndexType = Constants.ByCUE;
                    //把处理好的专辑添加到专辑List中
                    albumList.Add(albumModel);

                    // Raises ProgressChanged, whose handler sets the bar value on the UI thread.
                    _worker.ReportProgress(i + 1);
                }
            }

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() => { _btnCancel.Enabled = false; });

            // Stays 0 when a cancel arrives before the insert, which selects the "no track
            // indexed" status text.
            int indexCount = 0;

            // The bulk insert runs inside _databaseLock. Cancellation is checked again inside, so
            // a cancel pressed after the loop ended still skips the write.
            lock (_databaseLock)
            {
                if (!_worker.CancellationPending)
                {
                    // The count returned here is what the status text below reports as tracks
                    // indexed from cues.
                    indexCount = AlbumDAL.AddListAlbumWithTracks(albumList);
                }
            }

            //“索引”完成后的操作
            UIThread(() =>
             {
                 // With zero, only the "no track" message is shown and nothing is said about loose
                 // files.
                 if (indexCount == 0)
                 {
                     _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_NO_TRACK_IN_CUES_INDEXED, indexCount);
                 }
                 else
                 {
                     string state = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_IN_CUES_INDEXED, indexCount);

                     // The suffix tells the user whether a second pass over files outside the cues
                     // follows.
                     if (_extraList.Count == 0)
                     {
                         state += Resources.TSSLSTATUS_TEXT_CANNOT_FIND_AUDIO_FILES_NOT_IN_CUES;
                     }
                     else
                     {
                         state += Resources.TSSLSTATUS_TEXT_FINDING_AUDIO_FILES_NOT_IN_CUES;
                     }

                     _statusLabel.Text = state;
                 }
             });

            //处理那些不在Cues中的音乐文件
            if (_extraList.Count != 0)
            {
                // The bar runs as a marquee while tags are read, and Cancel is usable again during
                // this pass.
                UIThread(() =>
                  {
                      _progressBar.Style = ProgressBarStyle.Marquee;
                      _btnCancel.Enabled = true;
                  });
                // Files for which TagLibSharpHelper returns null are skipped, so this list can end
                // up shorter than _extraList.
                List<TrackModel> list = new List<TrackModel>(_extraList.Count);

                foreach (string file in _extraList)
                {
                    // A cancel here returns before any loose track is written, while the cue
                    // albums inserted above stay in the database.
                    if (_worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    var model = TagLibSharpHelper.GetInfoFromFile(file);

                    if (model != null)
                    {
                        model.StorageLabel = _labelText;
                        list.Add(model);
                    }
                }

                //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                UIThread(() => { _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_AUDIO_FILES_NOT_IN_CUES_FOUND, list.Count); });

                // Runs before the loop below, which looks up each track's album by title and
                // folder and takes its AlbumID and cover names from the result.
                TrackDAL.AddAlbumNotInCues(list);

                UIThread(() =>
                  {
                      _progressBar.Style = ProgressBarStyle.Blocks;
                      // Maximum equals the number of loose tracks, matching the i + 1 values
                      // reported in the loop.
                      _progressBar.Maximum = list.Count;
                      _progressBar.Value = 0;
                  });

                // Orders the tracks by folder, then album title, then track number, and that is
                // the order in which they are updated and passed to AddListTrack.
                list = list
                       .OrderBy(x => Path.GetDirectoryName(x.AlbumPath))
                       .ThenBy(x => x.AlbumTitle)
                       .ThenBy(x => x.TrackNumber)
                       .ToList();


                for (int i = 0; i < list.Count; i++)
                {
                    if (_worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    var track = list[i];
                    // AlbumPath holds the track's full file path here, so its folder together with
                    // the title identifies the album added above.
                    var album = AlbumDAL.GetThinAlbumByTitleAndPath(track.AlbumTitle, Path.GetDirectoryName(track.AlbumPath));

                    track.AlbumID = album.AlbumID;
                    // Example: for a path ending in 01.flac, TrackFile becomes 01.flac and the
                    // extension goes from .flac to .FLAC and then to FLAC once Remove drops the
                    // dot.
                    track.TrackFile = Path.GetFileName(track.AlbumPath);
                    track.TrackFileExtension = Path.GetExtension(track.AlbumPath).ToUpper().Remove(0, 1);
                    track.FrontCoverName = album.FrontCoverName;
                    track.FrontCoverOriginalName = album.FrontCoverOriginalName;
                    // Marks these tracks as indexed outside any cue.
                    track.AlbumIndexType = Constants.Separate;

                    // Advances the bar once the fields of each loose track are filled.
                    _worker.ReportProgress(i + 1);
                }

                //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                UIThread(() => { _btnCancel.Enabled = false; });

                // The count returned here is what the status line reports as loose tracks indexed.
                int trackIndexCount = TrackDAL.AddListTrack(list);

                //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                UIThread(() => { _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_NOT_IN_CUES_INDEXED, trackIndexCount); });
            }

            //刷新显示
            Statistics();
        }


        /// <summary> 
        /// 上传“索引”进度
        /// </summary>
        private void IndexingBackgroundProgressChangedHandler(object _, ProgressChangedEventArgs e)
        {
            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() => { _progressBar.Value = e.ProgressPercentage; });
        }


        /// <summary>
        /// “索引”后台任务完成事件处理程序
        /// </summary>
        private void IndexingBackgroundWorkerCompletedHandler(object _, RunWorkerCompletedEventArgs e)
        {
            //点击取消后
            if (e.Cancelled)
            {
                //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                UIThread(EnablePartial);
            }
            // A failure inside the worker ends indexing as a cancel does, and its message is shown.
            else if (e.Error != null)
            {
                // After this branch and after a cancel, CancelHasDeleted still runs below and
                // re-enables the index button.
                UIThread(() =>
                {
                    // Resets the bar to zero in block style before the error is shown.
                    SetDeletingStatus();
                    EnablePartial();
                    _statusLabel.Text = Resources.TSSLSTATUS_TEXT_CANCELED;
                    // The form is passed as owner, so the warning is modal to the main window.
                    MessageBox.Show(this, e.Error.Message, Resources.MEXBOX_TITLE_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                });
            }

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(CancelHasDeleted);
        }

        #region [SearchPage]

        /// <summary>
        /// 准备“前页”“后页”“刷新”按钮的功能
        /// </summary>
        private void PreparePage()
        {
            // These items are created by field initializers in the designer part and are
            // configured only here, once, from the constructor.
            _searchFirstPageButton.Size = new Size(23, 20);
            _searchFirstPageButton.Image = Resources.MoveFirstItem;
            _searchFirstPageButton.Click += OnFirstButtonClicked;

            _searchPreviousPageButton.Size = new Size(23, 20);
            _searchPreviousPageButton.Image = Resources.MovePreviousItem;
            _searchPreviousPageButton.Click += OnPreviousButtonClicked;

            _searchCurrentPageText.Size = new Size(35, 17);
            // Initial page text. CurrentPage reads it back through int.TryParse and falls back to
            // 1 if it is not a number.
            _searchCurrentPageText.Text = EncodedStrings.GetString149();
            // Limits typed page numbers to four characters.
            _searchCurrentPageText.MaxLength = 4;
            _searchCurrentPageText.AutoSize = false;

            _searchPagePromptLabel.Size = new Size(13, 17);
            _searchPagePromptLabel.Text = EncodedStrings.GetString30();
            _searchPagePromptLabel.AutoSize = false;
            _searchPagePromptLabel.TextAlign = ContentAlignment.MiddleCenter;

            _searchTotalPageText.Size = new Size(50, 17);
            _searchTotalPageText.Text = EncodedStrings.GetString149();
            _searchTotalPageText.AutoSize = false;
            _searchTotalPageText.TextAlign = ContentAlignment.MiddleCenter;

            _searchRefreshButton.Size = new Size(35, 20);
            _searchRefreshButton.AutoSize = false;
            _searchRefreshButton.Image = Resources.MoveCurrentItem;
            _searchRefreshButton.ImageScaling = ToolStripItemImageScaling.None;
            _searchRefreshButton.Click += OnRefreshButtonClicked;

            _searchNextPageButton.Size = new Size(23, 20);
            _searchNextPageButton.Image = Resources.MoveNextItem;
            _searchNextPageButton.Click += OnNextButtonClicked;

            _searchLastPageButton.Size = new Size(23, 20);
            _searchLastPageButton.Image = Resources.MoveLastItem;
            _searchLastPageButton.Click += OnLastButtonClicked;

            // Items are appended after the status label and progress bar in call order, so the
            // sequence of Add calls is the order on the strip.
            _statusStrip.Items.Add(separator1);
            _statusStrip.Items.Add(_searchFirstPageButton);
            _statusStrip.Items.Add(_searchPreviousPageButton);
            _statusStrip.Items.Add(_searchCurrentPageText);
            _statusStrip.Items.Add(_searchPagePromptLabel);
            _statusStrip.Items.Add(_searchTotalPageText);
            _statusStrip.Items.Add(_searchRefreshButton);
            _statusStrip.Items.Add(_searchNextPageButton);
            _statusStrip.Items.Add(_searchLastPageButton);
            _statusStrip.Items.Add(separator2);
        }

        /// <summary>
        /// Reloads the shown page, clamped in case the total page count has changed.
        /// </summary>
        private void OnRefreshButtonClicked(object sender, EventArgs e)
        {
            int currentPage = CheckPageRange(CurrentPage);
            Paging(_searchContent, currentPage);
        }

        /// <summary>
        /// At page 1 this asks for page 0, which CheckPageRange turns back into 1.
        /// </summary>
        private void OnPreviousButtonClicked(object sender, EventArgs e)
        {
            int currentPage = CheckPageRange(CurrentPage - 1);
            Paging(_searchContent, currentPage);
        }
        /// <summary>
        /// Jumps to the page count held in _searchTotalPageText.
        /// </summary>
        private void OnLastButtonClicked(object sender, EventArgs e)
        {
            int currentPage = CheckPageRange(TotalPage);
            Paging(_searchContent, currentPage);
        }
        /// <summary>
        /// At page 5 of 5 this asks for page 6, which CheckPageRange clamps to 5.
        /// </summary>
        private void OnNextButtonClicked(object sender, EventArgs e)
        {
            int currentPage = CheckPageRange(CurrentPage + 1);
            Paging(_searchContent, currentPage);
        }

        /// <summary>
        /// Asks for page 1 without clamping, even when the last search found nothing.
        /// </summary>
        private void OnFirstButtonClicked(object sender, EventArgs e)
        {
            int currentPage = 1;
            Paging(_searchContent, currentPage);
        }

        /// <summary>
        /// 校验当前页码
        /// </summary>
        /// <param name="currentPage">需要校验的当前页</param>
        /// <returns>返回校验后的页面</returns>
        private int CheckPageRange(int currentPage)
        {
            // The upper bound is checked first. Example: after an empty search TotalPage is 0, so
            // a request for 1 returns 0, not 1.
            if (currentPage > TotalPage)
            {
                return TotalPage;
            }
            else if (currentPage <= 0)
            {
                return 1;
            }
            return currentPage;
        }

        /// <summary>
        /// 校验分页按钮的启用
        /// </summary>
        private void CheckButtonWithPage()
        {
            // All five buttons are enabled first, and the checks below switch off only the ones
            // that do not apply to the current page.
            _searchFirstPageButton.Enabled = true;
            _searchPreviousPageButton.Enabled = true;
            _searchRefreshButton.Enabled = true;
            _searchNextPageButton.Enabled = true;
            _searchLastPageButton.Enabled = true;

            // On the first page, or on page 0 after an empty result, there is nothing before it.
            if (CurrentPage <= 1)
            {
                _searchFirstPageButton.Enabled = false;
                _searchPreviousPageButton.Enabled = false;
            }
            // Also true when both values are 0 after an empty result, so every move button ends up
            // off.
            if (CurrentPage == TotalPage)
            {
                _searchNextPageButton.Enabled = false;
                _searchLastPageButton.Enabled = false;
            }
            // Page 0 is used to mean "no results", so Refresh goes off as well.
            if (CurrentPage <= 0)
            {
                _searchRefreshButton.Enabled = false;
            }
        }

        /// <summary>
        /// 当前页面号
        /// </summary>
        public int CurrentPage
        {
            // A value that does not parse, such as empty text, reads as page 1.
            get
            {
                int currentPage = 1;

                if (int.TryParse(_searchCurrentPageText.Text, out currentPage))
                    return currentPage;

                return 1;
            }
            set
            {
                _searchCurrentPageText.Text = value.ToString();
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPage
        {
            // Parsed from the label text in the same way as CurrentPage, with 1 on failure.
            get
            {
                int totalPage = 1;

                if (int.TryParse(_searchTotalPageText.Text, out totalPage))
                    return totalPage;

                return 1;
            }
            set
            {
                _searchTotalPageText.Text = value.ToString();
            }
        }

        /// <summary>
        /// 按页搜索
        /// </summary>
        /// <param name="keyword">搜索内容</param>
        /// <param name="pageNumber">页码</param>
        private void Paging(string keyword, int pageNumber)
        {
            // The UI is locked on the calling thread before the query starts on a new thread. The
            // nested UIThread block unlocks it.
            DisableAll();
            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_SEARCHING;
            _progressBar.Style = ProgressBarStyle.Marquee;

            int totalPages = 0;
            int trackCount = 0;
            int albumCount = 0;

            // totalPages, trackCount and albumCount are filled by ref inside this thread and read
            // later in the UIThread block it queues.
            ThreadStart searchThreadStart = new ThreadStart(() =>
            {
                IList<TrackModel> results = TrackDAL.SearchTrackByPage(keyword, pageNumber, PageSize, ref totalPages, ref trackCount, ref albumCount);
                // Runs on the search thread. RefreshShow does its file work here and hands only
                // the grid binding to UIThread.
                RefreshShow(results);

                //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
                UIThread(() =>
                {
                    // An empty result sets page 0, which CheckButtonWithPage uses to switch off
                    // every page button.
                    if (results.Count == 0)
                    {
                        CurrentPage = 0;
                    }
                    else
                    {
                        CurrentPage = pageNumber;
                    }
                    TotalPage = totalPages;
                    _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL, results.Count, trackCount, albumCount);
                    _progressBar.Style = ProgressBarStyle.Blocks;
                    _progressBar.Value = 0;
                    // Re-enables the search and index controls that DisableAll switched off.
                    // Cancel stays off.
                    _searchHistoryComboBox.Enabled = true;
                    _indexFolderButton.Enabled = true;
                    _cleanIndexButton.Enabled = true;
                    _cleanAllButton.Enabled = true;
                    CheckButtonWithPage();
                });
            });
            // Each search replaces _setupThread, so the field refers only to the most recent
            // background thread.
            _setupThread = new Thread(searchThreadStart);
            _setupThread.Start();
        }

        /// <summary>
        /// 显示第一页并统计数量
        /// </summary>
        /// <returns>曲目总数</returns>
        private int Statistics()
        {
            // Overload for callers that need only the track count. The album count is discarded.
            int albumCount = 0;
            return Statistics(out albumCount);
        }

        /// <summary>
        /// 显示第一页并统计数量
        /// </summary>
        /// <param name="albumCount">专辑数量</param>
        /// <returns>曲目总数</returns>
        private int Statistics(out int albumCount)
        {
            // Loads page 1 of the current search. It is called from the indexing worker, from the
            // delete threads and from OnLoad.
            albumCount = 0;
            int totalPages = 0;
            int trackCount = 0;

            IList<TrackModel> tracks = TrackDAL.SearchTrackByPage(_searchContent, 1, PageSize, ref totalPages, ref trackCount, ref albumCount);
            RefreshShow(tracks);

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() =>
            {
                // 0 marks an empty result and 1 marks the first page, matching what Paging sets.
                CurrentPage = tracks.Count == 0 ? 0 : 1;
                TotalPage = totalPages;
                _searchHistoryComboBox.Enabled = true;
                _indexFolderButton.Enabled = true;
                _cleanIndexButton.Enabled = true;
                _cleanAllButton.Enabled = true;
                CheckButtonWithPage();
                // Restores the default cursor, since indexing and deleting may leave the wait
                // cursor on.
                Cursor = Cursors.Default;
            });

            // Returns the total number of matching tracks, not the number on the first page.
            return trackCount;
        }

        /// <summary>
        /// 刷新列表中显示的曲目
        /// </summary>
        /// <param name="tracks">需要显示的曲目</param>
        private void RefreshShow(IList<TrackModel> tracks)
        {
            // Recreated in case a delete removed the folder. CreateDirectory does nothing when the
            // folder already exists.
            Directory.CreateDirectory(AlbumBLL.ACTUAL_THUMB_FOLDER);

            // The placeholder image is written from resources only once, the first time it is
            // missing.
            string noPhotoPath = Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, NO_PHOTO_FILE_NAME);
            if (!File.Exists(noPhotoPath))
            {
                Resources.NoPhoto.Save(noPhotoPath);
            }

            // Padding runs before the loop, so the filler rows also get an absolute cover path. It
            // builds a new list, so the caller's list keeps its count.
            tracks = FillAlbumRows(tracks, 3);

            foreach (TrackModel track in tracks)
            {
                // Tracks with no performer of their own show the album performer.
                if (string.IsNullOrEmpty(track.TrackPerformer))
                {
                    track.TrackPerformer = track.AlbumPerformer;
                }

                // Stored cover names are relative to the thumbnail folder and are made absolute
                // here for display. This changes the track objects themselves.
                if (!string.IsNullOrEmpty(track.FrontCoverName))
                {
                    track.FrontCoverName = Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, track.FrontCoverName);
                }
                else
                {
                    // Example: AlbumID 17 gives the placeholder name followed by 17. Only the
                    // unsuffixed placeholder file is written above, and the menu handlers
                    // recognise both forms by the name prefix.
                    string noPhotoName = NO_PHOTO_FILE_NAME + track.AlbumID.ToString();
                    track.FrontCoverName = Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, noPhotoName);
                }
            }

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() => BindTrackGrid(tracks));
        }

        /// <summary>
        /// 把曲目绑定到列表并设置各列
        /// </summary>
        /// <param name="tracks">需要显示的曲目</param>
        private void BindTrackGrid(IList<TrackModel> tracks)
        {
            // Detached while the columns are rebuilt and reordered, so these changes made by code
            // are not written into _myConfig. It is attached again at the end.
            _data.ColumnDisplayIndexChanged -= OnColumnDisplayIndexChanged;
            // Binding regenerates the columns from the model. The name lookups below then need
            // each name to match a bound column, or the indexer returns null.
            _data.DataSource = tracks;

            _data.Columns[EncodedStrings.GetString113()].Visible = false;
            _data.Columns[EncodedStrings.GetString115()].Visible = false;
            _data.Columns[EncodedStrings.GetString152()].Visible = false;
            _data.Columns[EncodedStrings.GetString36()].Visible = false;
            _data.Columns[EncodedStrings.GetString153()].Visible = false;
            _data.Columns[EncodedStrings.GetString154()].Visible = false;
            _data.Columns[EncodedStrings.GetString155()].Visible = false;
            _data.Columns[EncodedStrings.GetString156()].Visible = false;
            _data.Columns[EncodedStrings.GetString157()].Visible = false;
            _data.Columns[EncodedStrings.GetString114()].Visible = false;
            _data.Columns[EncodedStrings.GetString158()].Visible = false;
            _data.Columns[EncodedStrings.GetString159()].Visible = false;
            _data.Columns[EncodedStrings.GetString114()].Visible = false;
            _data.Columns[EncodedStrings.GetString115()].Visible = false;
            _data.Columns[EncodedStrings.GetString160()].Visible = false;
            _data.Columns[EncodedStrings.GetString161()].Visible = false;
            _data.Columns[EncodedStrings.GetString162()].Visible = false;
            _data.Columns[EncodedStrings.GetString163()].Visible = false;
            _data.Columns[EncodedStrings.GetString164()].Visible = false;
            _data.Columns[EncodedStrings.GetString165()].Visible = false;
            _data.Columns[EncodedStrings.GetString119()].Visible = false;
            _data.Columns[EncodedStrings.GetString166()].Visible = false;
            _data.Columns[EncodedStrings.GetString117()].Visible = false;

            //按照保存的设置恢复列的顺序和宽度
            foreach (MyColumn column in _myConfig.ColumsList.OrderBy(x => x.DisplayIndex))
            {
                // The width set here also fires OnColumnWidthChanged, which stores the same value
                // back.
                _data.Columns[column.ColumnName].DisplayIndex = column.DisplayIndex;
                _data.Columns[column.ColumnName].Width = column.Width;
            }

            // Keeps the cover column at least 112 pixels wide.
            _data.Columns[EncodedStrings.GetString112()].MinimumWidth = 112;
            _data.Columns[EncodedStrings.GetString112()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_FRONT_COVER;
            _data.Columns[EncodedStrings.GetString112()].ReadOnly = true;

            _data.Columns[EncodedStrings.GetString167()].MinimumWidth = 30;
            _data.Columns[EncodedStrings.GetString167()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_TRACK_NUMBER;
            // Sets the display format for the track-number column from an encoded string.
            _data.Columns[EncodedStrings.GetString167()].DefaultCellStyle.Format = EncodedStrings.GetString168();
            _data.Columns[EncodedStrings.GetString167()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            _data.Columns[EncodedStrings.GetString169()].MinimumWidth = 100;
            _data.Columns[EncodedStrings.GetString169()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_TRACK_TITLE;

            _data.Columns[EncodedStrings.GetString170()].MinimumWidth = 100;
            _data.Columns[EncodedStrings.GetString170()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_PERFORMER;

            _data.Columns[EncodedStrings.GetString171()].MinimumWidth = 70;
            _data.Columns[EncodedStrings.GetString171()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_DURATION;
            _data.Columns[EncodedStrings.GetString171()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            _data.Columns[EncodedStrings.GetString172()].MinimumWidth = 50;
            _data.Columns[EncodedStrings.GetString172()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_FILE_EXTENTION;
            _data.Columns[EncodedStrings.GetString172()].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            _data.Columns[EncodedStrings.GetString120()].MinimumWidth = 100;
            _data.Columns[EncodedStrings.GetString120()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_STORAGE_LABEL;

            _data.Columns[EncodedStrings.GetString122()].MinimumWidth = 100;
            _data.Columns[EncodedStrings.GetString122()].HeaderText = Resources.DGTRACKS_HEADER_TEXT_ALBUM_PATH;
            // The path column takes whatever width the other columns leave.
            _data.Columns[EncodedStrings.GetString122()].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // Header height is fixed once the columns are configured.
            _data.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _data.ColumnDisplayIndexChanged += OnColumnDisplayIndexChanged;
        }

        /// <summary>
        /// 每个专辑至少显示指定的行数，不足时用空行补齐
        /// </summary>
        /// <param name="tracks">按专辑排列的曲目</param>
        /// <param name="minRowCount">每个专辑最少的行数</param>
        /// <returns>补齐后的曲目列表</returns>
        private IList<TrackModel> FillAlbumRows(IList<TrackModel> tracks, int minRowCount)
        {
            // Groups runs of consecutive tracks that share an AlbumID. An album split into two
            // runs is padded as two groups.
            IList<TrackModel> result = new List<TrackModel>(tracks.Count);
            int start = 0;

            while (start < tracks.Count)
            {
                TrackModel first = tracks[start];
                int end = start;

                //同一专辑的曲目
                while (end < tracks.Count && tracks[end].AlbumID == first.AlbumID)
                {
                    result.Add(tracks[end]);
                    end++;
                }

                //补齐空行
                for (int rowCount = end - start; rowCount < minRowCount; rowCount++)
                {
                    // Fillers copy only the album fields, and everything else keeps TrackModel
                    // defaults. The right-click and double-click handlers recognise them by the
                    // value of one column.
                    TrackModel filler = new TrackModel();
                    filler.AlbumID = first.AlbumID;
                    filler.AlbumTitle = first.AlbumTitle;
                    filler.AlbumCatalog = first.AlbumCatalog;
                    filler.FrontCoverName = first.FrontCoverName;
                    filler.FrontCoverOriginalName = first.FrontCoverOriginalName;
                    result.Add(filler);
                }

                // The next group starts at the first track with a different AlbumID.
                start = end;
            }

            return result;
        }
        #endregion
        #region [ButtonEnable]
        /// <summary>
        /// Re-enables search and deleting only when the database still holds tracks. The index
        /// button is handled by CancelHasDeleted.
        /// </summary>
        private void EnablePartial()
        {
            _progressBar.Value = 0;
            if (TrackDAL.GetTrackCount() != 0)
            {
                _searchHistoryComboBox.Enabled = true;
                _cleanIndexButton.Enabled = true;
                _cleanAllButton.Enabled = true;
            }
        }

        /// <summary>
        /// Runs after every completion of the worker, whether it finished, was cancelled or failed.
        /// </summary>
        private void CancelHasDeleted()
        {
            _indexFolderButton.Enabled = true;
            _btnCancel.Enabled = false;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// 设置当前页对应的控件状态可用
        /// </summary>
        private void SetControlsEnable()
        {
            // Used when the folder search was cancelled before the worker started.
            _indexFolderButton.Enabled = true;
            _searchHistoryComboBox.Enabled = true;
            _cleanIndexButton.Enabled = true;
            _cleanAllButton.Enabled = true;

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets Maximum to the cue count, which matches the i + 1 values the worker reports per
        /// cue.
        /// </summary>
        private void SetLocatingStatus()
        {
            _progressBar.Maximum = _cueList.Count;
        }


        /// <summary>
        /// 设置“删除”状态
        /// </summary>
        private void SetDeletingStatus()
        {
            // Resets the bar to zero in block style.
            _progressBar.Value = 0;
            _progressBar.Style = ProgressBarStyle.Blocks;
        }


        /// <summary>
        /// 清空数据库
        /// </summary>
        private void CleanComputationControl()
        {
            // Runs on a new thread. The returned count is shown in the status text after the cache
            // folders are emptied.
            int deleteNum = CommonDAL.DeleteAll();

            //删掉封面里的文件
            FileFinder.DeleteFolder(AlbumBLL.ACTUAL_THUMB_FOLDER);
            //删掉后就要重新生成这个文件夹，免得后续的代码产生异常
            Directory.CreateDirectory(AlbumBLL.ACTUAL_THUMB_FOLDER);
            //删掉封面里的文件
            FileFinder.DeleteFolder(AlbumBLL.ACTUAL_ORIGINAL_FOLDER);
            //删掉后就要重新生成这个文件夹，免得后续的代码产生异常
            Directory.CreateDirectory(AlbumBLL.ACTUAL_ORIGINAL_FOLDER);

            //刷新显示
            Statistics();

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() =>
            {
                _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_DELETED, deleteNum);
                _progressBar.Style = ProgressBarStyle.Blocks;
                _progressBar.Value = 0;
            });
        }

        /// <summary>
        /// 删除列表中的文件
        /// </summary>
        private void DeleteFileListComputationControl()
        {
            // Collects the IDs of the selected rows from one column, converted to long.
            var trackIdList = new List<long>();

            foreach (DataGridViewRow item in _data.SelectedRows)
            {
                trackIdList.Add(Convert.ToInt64(item.Cells[EncodedStrings.GetString36()].Value));
            }

            int deleteNum = 0;
            // Removes the tracks, returns the cover records that DeleteCoverList then deletes from
            // the cache, and reports the count through deleteNum.
            var list = TrackDAL.DeleteTrackList(trackIdList, ref deleteNum);

            //从缓存里删除封面图片
            DeleteCoverList(list);
            //刷新显示
            Statistics();

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() =>
            {
                _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_DELETED, deleteNum);
                _progressBar.Style = ProgressBarStyle.Blocks;
                _progressBar.Value = 0;
            });
        }


        /// <summary>
        /// 删除指定存储标签的所有专辑包括缓存里的图片
        /// </summary>
        /// <param name="storageLabel">存储标签</param>
        private void DeleteAllAlbumComputationControl(string storageLabel)
        {
            // The tracks deleted are counted from the track total before and after.
            int deleteNum = TrackDAL.GetTrackCount();
            //删掉该存储标签下的所有专辑
            var list = AlbumDAL.DeleteAlbumsWithTracksByStorageLabel(storageLabel);
            // Example: 900 tracks before and 650 after give 250 deleted.
            deleteNum -= TrackDAL.GetTrackCount();
            //从缓存里删除封面图片
            DeleteCoverList(list);
            //刷新显示
            Statistics();

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() =>
             {
                 _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_DELETED, deleteNum);
                 _progressBar.Style = ProgressBarStyle.Blocks;
                 _progressBar.Value = 0;
             });
        }


        /// <summary>
        /// 禁用所有可点击的控件
        /// </summary>
        private void DisableAll()
        {
            // Covers every clickable control, Cancel and the page buttons included. Paging and
            // Statistics re-enable them afterwards.
            _searchHistoryComboBox.Enabled = false;
            _indexFolderButton.Enabled = false;
            _btnCancel.Enabled = false;
            _cleanIndexButton.Enabled = false;
            _cleanAllButton.Enabled = false;
            _searchFirstPageButton.Enabled = false;
            _searchPreviousPageButton.Enabled = false;
            _searchRefreshButton.Enabled = false;
            _searchNextPageButton.Enabled = false;
            _searchLastPageButton.Enabled = false;
        }

        /// <summary>
        /// 删除缓存里的封面图片
        /// </summary>
        /// <param name="covers"></param>
        private void DeleteCoverList(IList<CoverModel> covers)
        {
            // Thumbnail names are resolved in the thumbnail folder and original names in the
            // original folder. Empty names are skipped.
            foreach (var item in covers)
            {
                //如果存在专辑封面旧图
                if (!String.IsNullOrEmpty(item.FrontCoverName))
                {
                    string filepath = Path.Combine(AlbumBLL.ACTUAL_THUMB_FOLDER, item.FrontCoverName);

                    if (File.Exists(filepath))
                    {
                        try
                        {
                            // Clears attributes first, because File.Delete fails on a read-only
                            // file. Errors are swallowed so that one locked file does not stop the
                            // rest.
                            File.SetAttributes(filepath, FileAttributes.Normal);
                            File.Delete(filepath);
                        }
                        catch { }
                    }
                }

                //如果存在专辑封面新图
                if (!String.IsNullOrEmpty(item.FrontCoverOriginalName))
                {
                    // The uncompressed copy is removed in the same way from the original-cover
                    // folder.
                    string filepath = Path.Combine(AlbumBLL.ACTUAL_ORIGINAL_FOLDER, item.FrontCoverOriginalName);

                    if (File.Exists(filepath))
                    {
                        try
                        {
                            File.SetAttributes(filepath, FileAttributes.Normal);
                            File.Delete(filepath);
                        }
                        catch { }
                    }
                }
            }
        }
        #endregion
        #region UI

        /// <summary>
        /// “搜索”按钮单击Handler
        /// </summary>
        private void OnSearchClicked(object _, EventArgs e)
        {
            // The text is trimmed and then escaped by CommonDAL.SqliteEscape. It is stored so the
            // page buttons repeat this search, which always starts on page 1.
            _searchContent = _searchHistoryComboBox.Text.Trim();
            _searchContent = CommonDAL.SqliteEscape(_searchContent);
            Paging(_searchContent, 1);
        }

        /// <summary>
        /// “查找所有文件夹”按钮单击Handler
        /// </summary>
        private void OnFolderSearchClicked(object _, EventArgs e)
        {
            // Dismissing either the folder dialog or the label dialog leaves everything unchanged.
            if (_folderSearchBrowser.ShowDialog() == DialogResult.OK)
            {
                frmLabel frm = new frmLabel(Resources.LBLINPUTTIPS_TEXT_INDEX_TIPS);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DisableAll();
                    this.Cursor = Cursors.WaitCursor;
                    _statusLabel.Text = Resources.TSSLSTATUS_TEXT_LOCATING;

                    var albumPath = _folderSearchBrowser.SelectedPath;
                    _labelText = frm.LabelText;
                    // Resets the flag from any earlier cancel before the new run begins.
                    _isCanceled = false;

                    _progressBar.Style = ProgressBarStyle.Marquee;
                    // The grid is rebound through RefreshShow from the GetTrackSchemaOnly list
                    // while indexing runs.
                    IList<TrackModel> list = TrackDAL.GetTrackSchemaOnly();
                    RefreshShow(list);
                    // Page 0 of 0 marks the view as having no search result.
                    CurrentPage = 0;
                    TotalPage = 0;

                    ParameterizedThreadStart searchFilesThreadStart = new ParameterizedThreadStart(FolderSearchWork);
                    _setupThread = new Thread(searchFilesThreadStart);
                    // The selected folder reaches FolderSearchWork as its object argument.
                    _setupThread.Start(albumPath);
                    // Cancel becomes usable once the search thread has started.
                    _btnCancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 在后台查找文件夹下的cue文件和音乐文件
        /// </summary>
        /// <param name="albumPath">需要查找的文件夹</param>
        private void FolderSearchWork(object albumPath)
        {
            // The finder is given the form.
            FileFinder finder = new FileFinder(this);
            // Fills both fields that the worker reads. They must be set before RunWorkerAsync
            // below.
            _cueList = finder.SearchFiles(albumPath.ToString(), out _extraList);

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(SetIndexingStatus);

            // A cancel is noticed only once SearchFiles has returned. The worker is then never
            // started.
            if (_isCanceled)
            {
                UIThread(SetControlsEnable);
                return;
            }

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(() => { _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_CUE_FOUND, _cueList.Count); });

            // With no cues the bar's Maximum is left unchanged, and the worker goes straight to
            // the loose files.
            if (_cueList.Count != 0)
            {
                UIThread(SetLocatingStatus);
            }

            // Started from this search thread. The index button stays off from DisableAll until
            // CancelHasDeleted, so a second run cannot start while the worker is busy.
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// “取消”按钮单击Handler
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            // Sets both signals because a cancel can arrive during the folder search, which reads
            // _isCanceled, or during indexing, which polls CancellationPending.
            _btnCancel.Enabled = false;
            _isCanceled = true;
            _worker.CancelAsync();
            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_CANCELED;

            //由于产生_worker的异步线程中不能操作UI，这里利用UIThread解决
            UIThread(SetDeletingStatus);
        }

        /// <summary>
        /// “按存储标签删除”按钮单击Handler
        /// </summary>
        private void OnCleanIndexClicked(object sender, EventArgs e)
        {
            //二次确认对话框
            frmLabel formLabelDelete = new frmLabel(Resources.LBLINPUTTIPS_TEXT_DELETE_TIPS);

            // The label dialog also acts as the confirmation, and closing it without OK deletes
            // nothing.
            if (DialogResult.OK != formLabelDelete.ShowDialog())
            {
                return;
            }

            DisableAll();
            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_DELETING;
            _progressBar.Style = ProgressBarStyle.Marquee;

            // The lambda captures the dialog so the typed label is read on the new thread.
            ThreadStart computationThreadStart = new ThreadStart(() => DeleteAllAlbumComputationControl(formLabelDelete.LabelText));
            _setupThread = new Thread(computationThreadStart);
            _setupThread.Start();
        }

        /// <summary>
        /// 单元格需要提示文本时的Handler
        /// </summary>
        private void OnCellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
        {
            // Applies only to cover-column cells of real rows. Header cells with RowIndex -1 and
            // row-header cells with ColumnIndex -1 are skipped.
            if (e.ColumnIndex > -1
                && _data.Columns[e.ColumnIndex].Name == EncodedStrings.GetString112()
                && e.RowIndex != -1)
            {
                // Shows the album title as the tooltip, under the performer or catalog; whichever
                // of those cells is non-null is used, and the second check wins when both are set.
                var albumTitle = ((RowMergeView)sender).Rows[e.RowIndex].Cells[EncodedStrings.GetString113()].Value.ToString();

                string tips = null;
                var albumPerformer = ((RowMergeView)sender).Rows[e.RowIndex].Cells[EncodedStrings.GetString114()].Value;
                var albumCatalog = ((RowMergeView)sender).Rows[e.RowIndex].Cells[EncodedStrings.GetString115()].Value;

                if (albumPerformer != null)
                {
                    tips = albumPerformer.ToString();
                }
                if (albumCatalog != null)
                {
                    tips = albumCatalog.ToString();
                }
                if (String.IsNullOrEmpty(tips))
                {
                    e.ToolTipText = albumTitle;
                }
                else
                {
                    e.ToolTipText = string.Format(EncodedStrings.GetString116(), tips, albumTitle);
                }
            }
        }

        /// <summary>
        /// “专辑介绍”按钮单击Handler
        /// </summary>
        private void OnAlbumIntroductionClicked(object sender, EventArgs e)
        {
            // The album is taken from the row of the current cell, whose AlbumID cell must hold a
            // boxed long for the cast.
            int rowIndex = _data.CurrentCell.RowIndex;
            long albumID = (long)_data.Rows[rowIndex].Cells[EncodedStrings.GetString117()].Value;

            // The introduction is written as UTF-8 to a new temporary file, which is then handed
            // to an external program to display.
            var model = AlbumDAL.GetAlbumByAlbumID(albumID);
            //把专辑简介写入临时文件

            string path = Path.GetTempFileName();
            // 将字符串写入 txt 文件并保存
            File.WriteAllText(path, model.Introduction, System.Text.Encoding.UTF8);

            //用“文本编辑器”打开看
            Process.Start(EncodedStrings.GetString118(), path);
        }

        /// <summary>
        /// 右键单击datagridview,弹出快捷菜单
        /// </summary>
        private void OnRightMenuPopped(object sender, DataGridViewCellMouseEventArgs e)
        {
            //点击补齐的空行（封面列除外）时，不做任何操作
            bool isFiller = e.RowIndex >= 0
                && _data.Rows[e.RowIndex].Cells[EncodedStrings.GetString36()].Value.ToString() == EncodedStrings.GetString37();
            // Filler rows react only in the cover column, and this check runs for every mouse
            // button.
            if (isFiller
                && _data.Columns[e.ColumnIndex].Name != EncodedStrings.GetString112()
                )
                return;

            //右键单击时，添加菜单栏
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0
                && !_data.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
            {
                // A right click outside the selection replaces it with that row. A right click
                // inside a multi-row selection keeps the selection.
                DataGridViewCell cellSelected = _data.Rows[e.RowIndex].Cells[e.ColumnIndex];//cell   
                if (!cellSelected.Selected)
                {
                    _data.ClearSelection();
                    _data.Rows[e.RowIndex].Selected = true;
                    _data.CurrentCell = cellSelected;
                }

                // Most of the menu items below depend on whether the click was on the cover
                // column.
                bool isFrontColumn = _data.Columns[e.ColumnIndex].Name == EncodedStrings.GetString112();

                //设置“查看专辑大图”菜单栏是否显示
                if (!isFrontColumn
                    || Path.GetFileName(cellSelected.Value.ToString()).StartsWith(NO_PHOTO_FILE_NAME)
                    || _data.SelectedRows.Count > 1)
                {
                    // The large cover is offered only for a single row in the cover column with a
                    // real cover. The prefix test catches both placeholder names.
                    _viewOriginalCoverItem.Visible = false;
                }
                else
                {
                    _viewOriginalCoverItem.Visible = true;
                }

                //设置“删除选中内容”菜单栏是否显示
                _deleteChoicedItem.Visible = !isFrontColumn;

                //设置“服务器文件夹位置”菜单栏是否显示
                _serverPositionItem.Visible = _data.SelectedRows.Count <= 1 && !isFiller;

                //设置“查看当前专辑”菜单栏是否显示
                _showSelectedAlbumItem.Visible = _data.SelectedRows.Count <= 1;

                //设置“查看专辑简介”菜单栏是否显示
                _albumIntroductionItem.Visible = _data.SelectedRows.Count <= 1;

                //设置“打开播放列表”菜单栏是否显示
                _playImportedChoicedItem.Visible = !isFrontColumn;

                // The album's introduction is fetched from the database on every right click. An
                // empty one hides the item even for a single row.
                if (String.IsNullOrEmpty(
                        AlbumDAL.GetAlbumByAlbumID(Convert.ToInt64(_data.Rows[e.RowIndex].Cells[EncodedStrings.GetString117()].Value)).Introduction))
                {
                    _albumIntroductionItem.Visible = false;
                }

                //设置“复制选中内容”菜单栏是否显示
                if (isFrontColumn
                    && Path.GetFileName(cellSelected.Value.ToString()).StartsWith(NO_PHOTO_FILE_NAME))
                {
                    // A placeholder cover cannot be copied, since only the unsuffixed placeholder
                    // file exists on disk.
                    _copySelectedItem.Visible = false;
                }
                else
                {
                    _copySelectedItem.Visible = true;
                }

                //弹出菜单栏
                _data_Menu.Show(MousePosition.X, MousePosition.Y);
            }
        }

        /// <summary>
        /// “复制选中内容”菜单单击Handler
        /// </summary>
        private void OnCopyChoicedClick(object sender, EventArgs e)
        {
            //如果复制的内容是图片
            if (_data.Columns[_data.CurrentCell.ColumnIndex].Name == EncodedStrings.GetString112())
            {
                // For the cover column the cell holds the absolute image path set in RefreshShow.
                var val = _data.CurrentCell.Value;
                if (val != null)
                {
                    // Loads the file, puts the image on the clipboard and then disposes the loaded
                    // copy.
                    var img = Image.FromFile(val.ToString());
                    Clipboard.SetImage(img);
                    img.Dispose();
                }
            }
            else
            {
                //如果复制的内容是文本
                Clipboard.SetDataObject(_data.GetClipboardContent());
            }
        }

        /// <summary>
        /// “查看专辑大图”菜单单击Handler
        /// </summary>
        private void OnShowBigPhotoClick(object sender, EventArgs e)
        {
            // The original cover name is relative and is resolved against the original-cover
            // folder. Failing to open it shows a warning.
            object originalCoverName = _data.Rows[_data.CurrentCell.RowIndex].Cells[EncodedStrings.GetString119()].Value;

            if (originalCoverName != null)
            {
                try
                {
                    Process.Start(Path.Combine(AlbumBLL.ACTUAL_ORIGINAL_FOLDER, originalCoverName.ToString()));
                }
                catch
                {
                    MessageBox.Show(Resources.MEXBOX_CAN_NOT_OPEN_IMAGE, Resources.MEXBOX_TITLE_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        /// <summary>
        /// “查看当前专辑”菜单单击Handler
        /// </summary>
        private void OnShowAllSongClicked(object sender, EventArgs e)
        {
            //传过来专辑ID，根据ID查找相应的Tracks，然后刷新
            var albumID = (long)_data.Rows[_data.CurrentCell.RowIndex].Cells[EncodedStrings.GetString117()].Value;
            // Shows every track of one album. The status reports the list size as both shown and
            // total, with one album.
            var list = TrackDAL.GetTracksByAlbumID(albumID);
            RefreshShow(list);
            //显示状态
            _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL, list.Count, list.Count, 1);
            // Page 1 of 1 switches off the move buttons. Refresh stays on and returns to the
            // stored search.
            CurrentPage = 1;
            TotalPage = 1;
            CheckButtonWithPage();
        }

        /// <summary>
        /// “按存储标签查看”菜单单击Handler
        /// </summary>
        private void OnShowByStorageLabelClicked(object sender, EventArgs e)
        {
            // The label cell is read as string, so a non-string value is passed as null.
            var list = TrackDAL.GetTracksByStorageLabel(_data.Rows[_data.CurrentCell.RowIndex].Cells[EncodedStrings.GetString120()].Value as string);
            RefreshShow(list);
            //显示状态
            _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_FOUND, list.Count);
        }

        /// <summary>
        /// “清空所有索引”按钮单击Handler
        /// </summary>
        private void OnCleanAllClicked(object sender, EventArgs e)
        {
            // Only an explicit Yes starts the wipe, and it runs on a new thread.
            var dialogResult = MessageBox.Show(Resources.MEXBOX_CONFIRM_DELETE, Resources.MEXBOX_TITLE_CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (DialogResult.Yes == dialogResult)
            {
                DisableAll();
                _statusLabel.Text = Resources.TSSLSTATUS_TEXT_DELETING;
                _progressBar.Style = ProgressBarStyle.Marquee;

                ThreadStart computationThreadStart = new ThreadStart(CleanComputationControl);
                _setupThread = new Thread(computationThreadStart);
                _setupThread.Start();
            }
        }

        /// <summary>
        /// “删除选中内容”菜单单击Handler
        /// </summary>
        private void OnDeleteChoiceClicked(object sender, EventArgs e)
        {
            // Deletes the selected rows at once, without a confirmation dialog.
            DisableAll();
            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_DELETING;
            _progressBar.Style = ProgressBarStyle.Marquee;

            ThreadStart computationThreadStart = new ThreadStart(DeleteFileListComputationControl);
            _setupThread = new Thread(computationThreadStart);
            _setupThread.Start();
        }

        /// <summary>
        /// “播放选中内容”菜单单击Handler
        /// </summary>
        private void OnMenuPlayClick(object sender, EventArgs e)
        {
            // Collects the album path of each selected row, skipping a path equal to the one
            // before it. Rows A, A, B, A give A, B, A.
            List<string> albumPaths = new List<string>();
            string playListPath;

            foreach (DataGridViewRow row in _data.SelectedRows)
            {
                string albumPath = row.Cells[EncodedStrings.GetString122()].Value.ToString();

                if (albumPaths.Count == 0 || albumPaths[albumPaths.Count - 1] != albumPath)
                {
                    albumPaths.Add(albumPath);
                }
            }

            playListPath = string.Empty;

            try
            {
                // ProducePlayList builds a playlist from the paths, and the shell opens it. With
                // no program for its extension, the status line names that extension.
                playListPath = TrackBLL.ProducePlayList(albumPaths);
                Process.Start(playListPath);
            }
            catch (Win32Exception)
            {
                _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_NO_ASSOCIATE_PROGRAMS, Path.GetExtension(playListPath));
            }
        }

        /// <summary>
        /// “服务器文件夹位置”菜单单击Handler
        /// </summary>
        private void OnServerPositionClicked(object sender, EventArgs e)
        {
            // Looks up the track by its ID to get its stored file path. The path is opened only if
            // that file still exists.
            string albumPath = TrackDAL.GetTrackByTrackID((long)_data.Rows[_data.CurrentCell.RowIndex].Cells[EncodedStrings.GetString36()].Value).AlbumPath;

            if (File.Exists(albumPath))
            {
                Process.Start(EncodedStrings.GetString123(), EncodedStrings.GetString124() + albumPath + EncodedStrings.GetString125());
                return;
            }

            _statusLabel.Text = Resources.TSSLSTATUS_TEXT_FILE_NOT_EXIST;
        }

        /// <summary>
        /// 单元格格式化Handler
        /// </summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Selecting a row does not tint the cover column, because its selection colour copies
            // the normal background.
            if (_data.Columns[e.ColumnIndex].Name == EncodedStrings.GetString112())
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
            }

            // Odd rows, such as index 1, 3 and 5, get a light background in every column except
            // the cover.
            if (_data.Columns[e.ColumnIndex].Name != EncodedStrings.GetString112() && e.RowIndex % 2 == 1)
            {
                e.CellStyle.BackColor = Color.WhiteSmoke;
            }
        }

        /// <summary>
        /// 双击单元格Handler
        /// </summary>
        private void OnCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks and filler rows are ignored. Otherwise a double click plays the
            // selection as the menu item does.
            if (e.RowIndex < 0
                || _data.Rows[e.RowIndex].Cells[EncodedStrings.GetString36()].Value.ToString() == EncodedStrings.GetString37())
            {
                return;
            }

            OnMenuPlayClick(sender, e);
        }

        /// <summary>
        /// 单元格开始编辑Handler
        /// </summary>
        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Clears the selection when a cell starts editing.
            _data.ClearSelection();
        }

        /// <summary>
        /// “捐助我一下”图片单击Handler
        /// </summary>
        private void OnDonateClicked(object sender, EventArgs e)
        {
            // Without a program for the address (Mono on Linux has none to hand it to) nothing
            // opens instead of the window closing.
            try
            {
                Process.Start(EncodedStrings.GetString121());
            }
            catch (Win32Exception) { }
        }

        /// <summary>
        /// 主窗体Load事件Handler
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // The readme is rewritten when it is missing or its text differs from the embedded
            // copy.
            string readme = Resources.Readme;
            string readmePath = Path.Combine(Application.StartupPath, ReadmePath);

            if (!File.Exists(readmePath) || File.ReadAllText(readmePath, Encoding.UTF8) != readme)
            {
                if (File.Exists(readmePath))
                {
                    // The read-only attribute set after the last write must be cleared, or
                    // File.Delete fails.
                    File.SetAttributes(readmePath, FileAttributes.Normal);
                    File.Delete(readmePath);
                }

                File.WriteAllText(readmePath, readme, Encoding.UTF8);
                File.SetAttributes(readmePath, FileAttributes.ReadOnly | FileAttributes.Archive);

                MessageBox.Show(this, Resources.MEXBOX_README_TIPS,
                    Resources.MEXBOX_TITLE_MESSAGE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Without a program for the file (Mono on Linux has none to hand it to) the
                // readme stays unopened instead of the start failing.
                try
                {
                    Process.Start(readmePath);
                }
                catch (Win32Exception) { }
            }

            //载入所有历史搜索记录
            _searchHistoryComboBox.DropDownItems = SearchHistoryDAL.GetAllSearchContent();

            //载入程序设置记录
            string myConfig = MyConfigDAL.GetMyConfig();
            // Falls back to a new ConfigModel when the stored XML gives null. This must run before
            // Statistics, because binding applies the saved column layout.
            _myConfig = SerializeHelper.XmlToEntity<ConfigModel>(myConfig) ?? new ConfigModel(null);

            //载入数据库中的索引数量
            int albumCount = 0;
            // Statistics returns the track count and outputs the album count.
            int trackCount = Statistics(out albumCount);

            //如果没有查找到任何索引数据，粗暴地禁用掉查找工具栏
            if (trackCount == 0)
            {
                //禁用查找区域中的查找工具栏
                _statusLabel.Text = Resources.TSSLSTATUS_TEXT_NO_DATA;
                // These lines come after Statistics, which enables the same controls.
                _searchHistoryComboBox.Enabled = false;
                _cleanIndexButton.Enabled = false;
                _cleanAllButton.Enabled = false;
            }
            //否则正常显示数据
            else
            {
                // Example: with PageSize 500 and 120 tracks this reports 120 shown of 120; with 800
                // tracks it reports 500 of 800.
                _statusLabel.Text = string.Format(Resources.TSSLSTATUS_TEXT_TRACK_SHOWN_TOTAL, ((PageSize > trackCount) ? trackCount : PageSize), trackCount, albumCount);
            }
        }


        /// <summary>
        /// Attached to Activated in the designer, and it does nothing.
        /// </summary>
        private void OnActivated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 开始主窗体关闭的时候需要执行的操作
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Search history is replaced as a whole: every stored entry is deleted, then the
            // current drop-down items are added, and the config is saved as XML.
            Cursor.Current = Cursors.WaitCursor;
            //先删除掉SearchHistoryInfo里的所有记录
            SearchHistoryDAL.DeleteAll();
            //把本次会话过程中新搜索的记录添加进去
            SearchHistoryDAL.AddListSearchContent(_searchHistoryComboBox.DropDownItems);
            //保存本次程序的设置
            MyConfigDAL.ModifyMyConfig(SerializeHelper.EntityToXml<ConfigModel>(_myConfig));
        }

        #endregion

        /// <summary>
        /// “DataGridView”列宽度改变事件Handler
        /// </summary>
        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Only columns already in the saved list record their width. Other columns are not
            // added.
            MyColumn columnFound = _myConfig.ColumsList.Find(x => x.ColumnName == e.Column.Name);

            if (columnFound != null)
            {
                columnFound.Width = e.Column.Width;
            }
        }

        /// <summary>
        /// “DataGridView”列显示顺序修改事件Handler
        /// </summary>
        private void OnColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Records a reordered column's new position. BindTrackGrid detaches this handler while
            // it restores the saved order.
            MyColumn columnFound = _myConfig.ColumsList.Find(x => x.ColumnName == e.Column.Name);

            if (columnFound != null)
            {
                columnFound.DisplayIndex = e.Column.DisplayIndex;
            }
        }
    }
}
