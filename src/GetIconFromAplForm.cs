/*
 * Lists files and folders the user picks or drops, takes each file's shell icon and saves chosen
 * icons as BMP files. Every path goes through AddInforToList, which skips duplicates, then
 * AddItem, which asks GetIcon for an icon through SHGetFileInfo. GetIcon adds the icon to
 * m_ImageList and a bitmap of it to m_BitmapList at the same position, so one ImageIndex points
 * into both lists. The save button reads bitmaps back by that index, and the clear button empties
 * the items, the image list and the bitmap list together so new icons start again at index 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GetIconFromAPL
{
    public partial class GetIconFromAplForm : System.Windows.Forms.Form
    {
        #region 宣言

        /// <summary>
        /// Bitmaps kept for saving, in the same order as m_ImageList; an item's ImageIndex is also
        /// its position here.
        /// </summary>
        List<Bitmap> m_BitmapList = new List<Bitmap>();

        /// <summary>
        /// Only SHGFI_ICON is passed, and since SHGFI_LARGEICON is zero the request is for the
        /// large icon.
        /// </summary>
        const uint SHGFI_ICON = 0x000000100;     // get icon
        const uint SHGFI_LARGEICON = 0x000000000; // get large icon
        const uint SHGFI_SMALLICON = 0x000000001; // get small icon

        /// <summary>
        /// Layout handed to SHGetFileInfo; the fixed string sizes 260 and 80 set the struct size
        /// that Marshal.SizeOf passes as cbSizeFileInfo.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// Returns zero on failure; with SHGFI_ICON, a nonzero result means shinfo.hIcon holds a
        /// new icon handle.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Frees the icon handle that SHGetFileInfo hands over; Icon.FromHandle does not own it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #endregion

        #region コンストラクタ

        public GetIconFromAplForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }

        #endregion

        #region 追加ボタンをクリック
        private void AddFileButton_Click(object sender, EventArgs e)
        {
            // Both filter entries are offered, and several files can be chosen at once; each one
            // passes the duplicate check on its own.
            OpenFileDialog OpenDlg = new OpenFileDialog();

            OpenDlg.Filter = "Exe File|*.exe;*.com;*.jse;*.jar;*.msi;|All|*.*";
            OpenDlg.Multiselect = true;
            if (OpenDlg.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < OpenDlg.FileNames.Length; i++)
                {
                    AddInforToList(OpenDlg.FileNames[i]);
                }
            }
        }
        #endregion

        /// <summary>
        /// Skips a path already in the list, so each file is listed once; FindItemWithText matches
        /// the whole item text, case-insensitively, and needs at least one item to search.
        /// </summary>
        private void AddInforToList(string FileName)
        {
            if (m_ListView.Items.Count == 0 || m_ListView.FindItemWithText(FileName, true, 0, false) == null)
            {
                AddItem(FileName);
            }
        }

        private ListViewItem AddItem(string FileName)
        {

            // Image index -1 shows the item with no picture; it stays -1 when the file gives no
            // icon, and the save button checks for that.
            ListViewItem viewItem = new System.Windows.Forms.ListViewItem(FileName, -1);
            // GetIcon has to run before the item is added, because it appends to the image list
            // and returns the index the new item should use.
            int iconIndex = GetIcon(FileName);

            if (iconIndex >= 0)
            {
                viewItem.ImageIndex = iconIndex;
            }

            return m_ListView.Items.Add(viewItem);

        }


        /// <summary>
        /// 選択した exe 、jar、com、 ファイルからアイコンを取得
        /// </summary>
        /// <param name="CommandExe">exeファイル名</param>
        private int GetIcon(string CommandExe)
        {
            // 返却用インデックスを初期化

            int iconIndex = -1;

            // Exeファイルからアイコンを抽出
            SHFILEINFO shinfo = new SHFILEINFO();
            // The path is passed straight to the shell, so a file with no icon of its own can
            // still get its type's icon; a zero result leaves the index at -1.
            if (SHGetFileInfo(CommandExe, 0, ref shinfo,
                (uint)Marshal.SizeOf(shinfo),
                SHGFI_ICON) != IntPtr.Zero)
            {
                Icon icon = Icon.FromHandle(shinfo.hIcon);
                if (icon != null)
                {
                    // The index is read before Add, so it equals the new icon's position: with 3
                    // images already held, this icon becomes index 3 in both lists.
                    iconIndex = m_ImageList.Images.Count;
                    m_ImageList.Images.Add(icon);
                    m_BitmapList.Add(icon.ToBitmap());
                }
                // The handle is freed only after the icon has been added to the image list and
                // turned into a bitmap.
                DestroyIcon(shinfo.hIcon);
            }

            return iconIndex;
        }

        #region 選択したアイコンを保存
        private void GetIconButton_Click(object sender, EventArgs e)
        {
            // 結果 { 0=なし, 1=1個, 2>=複数}
            switch (m_ListView.SelectedItems.Count)
            {
                // Nothing selected: only a message is shown.
                case 0:
                    MessageBox.Show(Properties.Resources.NoSeleteItemError, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case 1:
                    // A single item without an icon is reported instead of opening the save
                    // dialog.
                    if (m_ListView.SelectedItems[0].ImageIndex < 0)
                    {
                        MessageBox.Show(Properties.Resources.NoIconError, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    SaveFileDialog SaveDlg = new SaveFileDialog();
                    SaveDlg.Title = Properties.Resources.TiltleForDlg;
                    SaveDlg.Filter = "BMP File| *.bmp|All Files| *.all";
                    SaveDlg.DefaultExt = "BMP";
                    if (SaveDlg.ShowDialog() == DialogResult.OK)
                    {

                        int index = m_ListView.SelectedItems[0].ImageIndex;
                        // The item's ImageIndex picks the matching bitmap, because GetIcon fills
                        // both lists in step.
                        m_BitmapList[index].Save(SaveDlg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        MessageBox.Show(Properties.Resources.NormalEnd, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
                // Two or more selected: after confirmation, every selected item's icon goes into
                // one folder the user picks.
                default:
                    DialogResult dlgResult = MessageBox.Show(Properties.Resources.MultiSeleted, Properties.Resources.Information, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    if (dlgResult == DialogResult.OK)
                    {
                        FolderBrowserDialog FolderDlg = new FolderBrowserDialog();

                        FolderDlg.Description = Properties.Resources.DlgDescrption;
                        if (FolderDlg.ShowDialog() == DialogResult.OK)
                        {

                            // Files are named by selection order, not by icon: the first selected
                            // item becomes 000.bmp, the 12th 011.bmp. Files of the same name in
                            // the folder are overwritten. An item without an icon is skipped and its
                            // number left unused.
                            for (int i = 0; i < m_ListView.SelectedItems.Count; i++)
                            {

                                int index = m_ListView.SelectedItems[i].ImageIndex;
                                if (index < 0)
                                {
                                    continue;
                                }
                                // The path is the folder plus the zero-padded selection position,
                                // e.g. C:\out and i = 4 give C:\out\004.bmp.
                                string filePath = FolderDlg.SelectedPath + Path.DirectorySeparatorChar + i.ToString("D3") + ".bmp";

                                m_BitmapList[index].Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                            }
                            MessageBox.Show(Properties.Resources.NormalEnd, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Paths may be files or folders; anything that is neither is ignored, and any exception
        /// ends the whole call after one error message, keeping the items already added.
        /// </summary>
        private void AddFilesToList(string[] FilePath)
        {
            try
            {
                for (int i = 0; i < FilePath.Length; i++)
                {
                    if (Directory.Exists(FilePath[i]))
                    {
                        // A folder is expanded to every file under it and in all subfolders; the
                        // recursive call then sees only file paths and sends each one to
                        // AddInforToList.
                        string[] files = Directory.GetFiles(FilePath[i], "*.*", SearchOption.AllDirectories);
                        AddFilesToList(files);
                    }
                    else if (File.Exists(FilePath[i]))
                    {
                        AddInforToList(FilePath[i]);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region フォルダ追加
        private void FolderButton_Click(object sender, EventArgs e)
        {

            FolderBrowserDialog FolderDlg = new System.Windows.Forms.FolderBrowserDialog();
            FolderDlg.Description = Properties.Resources.DlgDescrption;
            FolderDlg.ShowNewFolderButton = false;
            if (FolderDlg.ShowDialog() == DialogResult.OK)
            {
                // The one chosen folder is wrapped in an array so the same path-handling code
                // serves buttons and drag-and-drop.
                string[] folderPath = { FolderDlg.SelectedPath };
                AddFilesToList(folderPath);
            }
        }
        #endregion

        private void ListView_DragDrop(object sender, DragEventArgs e)
        {
            // FileDrop data is an array of full paths, which may mix files and folders.
            string[] dropFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
            AddFilesToList(dropFiles);
        }

        private void ListView_DragEnter(object sender, DragEventArgs e)
        {

            // Only file drops get the Copy effect; other data is refused, so a drop is not
            // accepted.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        #region Control + A
        private void ListView_KeyUp(object sender, KeyEventArgs e)
        {
            // 「Ctrl + A」キーを押下した場合
            if (e.KeyCode == Keys.A && Control.ModifierKeys == Keys.Control)
            {
                // Ctrl+A is checked on key up, with Control.ModifierKeys needing exactly Ctrl, so
                // Ctrl+Shift+A does not select all.
                for (int i = 0; i < m_ListView.Items.Count; i++)
                {
                    m_ListView.Items[i].Selected = true;
                }
            }
        }
        #endregion

        #region すべてを消去
        private void ClearButton_Click(object sender, EventArgs e)
        {
            // Items are removed before their images so no item is left pointing at a removed
            // index.
            m_ListView.Items.Clear();
            m_ImageList.Images.Clear();
            // Each saved bitmap is disposed, then the list is emptied, so the bitmap list and the
            // image list both go back to zero and stay in step.
            for (int i = m_BitmapList.Count - 1; i >= 0; i--)
            {
                m_BitmapList[i].Dispose();
            }
            m_BitmapList.Clear();
        }
        #endregion

        private void GetIconFromAplForm_Load(object sender, EventArgs e)
        {
            // Tooltip texts come from resources, so they follow the UI language like the other
            // messages.
            m_ToolTip.SetToolTip(m_ListView, Properties.Resources.ToolTipListView);
            m_ToolTip.SetToolTip(m_GetIconButton, Properties.Resources.ToolTipGetIconButton);
            m_ToolTip.SetToolTip(m_ClearButton, Properties.Resources.ToolTipClearButton);
            m_ToolTip.SetToolTip(m_AddFileButton, Properties.Resources.ToolTipFileButton);
            m_ToolTip.SetToolTip(m_FolderButton, Properties.Resources.ToolTipFolderButton);
        }

        private void VersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown non-modally, so every click opens another version window.
            VersionForm formVersion = new VersionForm();
            formVersion.Show();

        }

        private void HelpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Help files are read from a Properties folder next to the executable, named by
                // language code plus Help.pdf, such as jaHelp.pdf.
                string strPath = Application.StartupPath + Path.DirectorySeparatorChar + "Properties" + Path.DirectorySeparatorChar;
                string strFileName;
                // Japanese (0x0411, neutral 0x0011) picks ja; the Chinese LCIDs, all ending in 04,
                // pick zh; every other culture gets en.
                switch (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID)
                {
                    case 0x0411:
                    case 0x0011:
                        strFileName = "ja";
                        break;
                    case 0x0404:
                    case 0x0004:
                    case 0x0804:
                    case 0x0C04:
                    case 0x1004:
                    case 0x1404:
                    case 0x7804:
                    case 0x7C04:
                        strFileName = "zh";
                        break;
                    default:
                        strFileName = "en";
                        break;

                }

                // The PDF is opened by whatever program Windows links to that file type; a missing
                // file or missing viewer ends in the error message below.
                System.Diagnostics.Process.Start(strPath + strFileName + "Help.pdf");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }


    }
}
