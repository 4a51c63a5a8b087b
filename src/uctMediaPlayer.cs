/*
 * Hosts the Windows Media Player ActiveX control beside an owner-drawn, multi-select track list,
 * and plays the list's tracks in order. Paths from drag-drop, the file and folder dialogs or a
 * loaded XML track list all go through addFiles. addFiles descends into folders and adds only
 * files whose extension is in supportedFiles and that trResolve reports as online. Playback starts
 * in getNewTrack, which reads the selected row's URL, sets CurrentTrack, hands the URL to the
 * player and raises currentMediaTrack; cmdFF, cmdREW and cmdPLAY move the selection and then call
 * it. The player's MediaChange and PlayStateChange handlers share allowFF and mediaEnded to
 * advance at the end of a track. ChangingTrackOrder is raised while rows are moved or deleted, so
 * no track is loaded meanwhile.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;	/// interacts with Windows Media Player

using SYVILIA.TrackObjects;

namespace SYVILIA.MediaPlayerControl
{
		/// <summary>
		/// Media player with an editable track list.
		/// </summary>
		public class uctMediaPlayer : System.Windows.Forms.UserControl
		{

			/// <summary>
			/// Subscribers receive this control as sender and event args built from the URL of the
			/// track that getNewTrack has just handed to the player.
			/// </summary>
			public delegate void CurrentMediaTrackhandler(object sender, CurrentMediaTrackEventArgs e);

			public event CurrentMediaTrackhandler currentMediaTrack;
			/// <summary>
			/// Raises currentMediaTrack only when a handler is attached; getNewTrack calls it after
			/// play has been requested.
			/// </summary>
			public virtual void OnCurrentMediaTrack(CurrentMediaTrackEventArgs e)
			{
				if (currentMediaTrack != null) currentMediaTrack(this, e);
			}

			private AxWMPLib.AxWindowsMediaPlayer oMMPlayer;

			private System.Windows.Forms.Splitter oSplit1v;
			private System.Windows.Forms.Panel oPnlMainL;

			private System.Windows.Forms.Panel oPnlFilesBottom;
			private System.Windows.Forms.Panel oPnlFilesTop;
			private System.Windows.Forms.Label oLblFilesTop;

			private System.Windows.Forms.ToolTip toolTip1;
		
			private System.Windows.Forms.ImageList oImgMmGui;
			private System.Windows.Forms.ComboBox oCmbMmGui;
			private System.ComponentModel.IContainer components;
			private System.Windows.Forms.Button oBtnUp;
			private System.Windows.Forms.Button oBtnDown;

			private System.Windows.Forms.ImageList oImgButtons;
			private System.Windows.Forms.FolderBrowserDialog oFldrBrowser1;
			private System.Windows.Forms.ImageList oImgTrackItems;

			/// <summary>
			/// Made together with the control and disposed in Dispose, alongside the designer
			/// components.
			/// </summary>
			private TrackObjects.frmTrack oFrmtrack = new TrackObjects.frmTrack();

			private System.Windows.Forms.OpenFileDialog oFileBrowser1;
		
			/// <summary>
			/// True while moveItemUp, moveItemDown or the Delete-key handler rearranges rows;
			/// getNewTrack, cmdFF, cmdREW and cmdPLAY do nothing while it is set.
			/// </summary>
			private bool ChangingTrackOrder = false;
		
			/// <summary>
			/// Holds lower-case extensions with their leading dot, filled once in the constructor;
			/// isSupportedFiled lower-cases the extension it is given before comparing.
			/// </summary>
			private System.Collections.ArrayList supportedFiles = new ArrayList();
			private System.Windows.Forms.ListBox oLstFiles;

			private System.Windows.Forms.Panel oPnlFilesFill;
			private System.Windows.Forms.ContextMenu oContMen1;
			private System.Windows.Forms.MenuItem oMnuAddFolder;
			private System.Windows.Forms.MenuItem oMnuAddFiles;

			/// <summary>
			/// Index of the row being played, or -1 when there is none; DrawItem draws this row in
			/// bold, and the move methods shift it so it keeps pointing at the same track.
			/// </summary>
			private int CurrentTrack = -1;

			/// <summary>
			/// Written only by oBtnUp_Click, to check whether the highest selected row is already
			/// at the top.
			/// </summary>
			private int topSelectedTrackItem;
			private System.Windows.Forms.Button oBtnAdd;
			private System.Windows.Forms.Button oBtnClear;
			private string hoveredItem = "";
			private bool allowPopup = false;
			/// <summary>
			/// Set by MediaChange only when the new media's position is still at zero. The next
			/// Stopped state that follows MediaEnded then moves on to the next track once, which
			/// gives auto-advance at the end of a track.
			/// </summary>
			private bool allowFF = false;
			/// <summary>
			/// Set by the MediaEnded state and cleared by the Stopped state that follows it. A stop
			/// by the user or by cmdSTOP comes without MediaEnded.
			/// </summary>
			private bool mediaEnded = false;
			private syviLia.MiscFormComponents.MenuIcons oMnuIcons;
			private System.Windows.Forms.Button oBtnSaveTracklist;
			private System.Windows.Forms.Button oBtnLoadTracklist;
			private System.Windows.Forms.SaveFileDialog oSaveFileBrowser1;

			/// <summary>
			/// Written only by oBtnDown_Click, to check whether the lowest selected row is already
			/// at the bottom.
			/// </summary>
			private int bottomSelectedTrackItem;
			/// <summary>
			/// Used by addFiles and getNewTrack: checkFileIsOnline gates both adding and playing,
			/// and getFullFilePath gives the URL stored in each row.
			/// </summary>
			private TrackResolver trResolve = new TrackResolver();
		

	/// <summary>
	/// Usercontrol override
	/// </summary>
			public uctMediaPlayer()
			{
				InitializeComponent();
			
				// Must run before any path reaches addFiles, which rejects every file while the
				// extension list is empty.
				setUpSupportedFiles();
			}

			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
					if(oFrmtrack != null)
					{
						oFrmtrack.Dispose();
					}
				}
				base.Dispose( disposing );
			}

	/// <summary>
	/// move to next track if posible
	/// </summary>
			public void cmdFF()
			{
				// Only moves on when the current track is not the last row. The new selection
				// comes from CurrentTrack + 1.
				if(!ChangingTrackOrder&&CurrentTrack<oLstFiles.Items.Count-1)
				{
					// Setting -1 first clears every selected row, so only the new track is left
					// selected in this multi-select list.
					oLstFiles.SelectedIndex = -1;
					// With three rows and CurrentTrack 1 this moves to row 2, while at row 2 the
					// test above fails and nothing happens; from -1 it moves to row 0.
					CurrentTrack++;
					oLstFiles.SelectedIndex = CurrentTrack;	

					// The first repaint bolds the new CurrentTrack. The second is needed because
					// getNewTrack may call cmdFF again for an offline track and move CurrentTrack
					// further.
					redrawTrackItems();
					getNewTrack();  
					redrawTrackItems();
				}
			}

	/// <summary>
	/// move to previous track if posible
	/// </summary>
			public void cmdREW()
			{

				// Does nothing on the first row or when no track is current (-1).
				if(!ChangingTrackOrder&&CurrentTrack>0)
				{
					oLstFiles.SelectedIndex = -1;
					CurrentTrack--;
					oLstFiles.SelectedIndex = CurrentTrack;

					redrawTrackItems();
					getNewTrack(); 
					redrawTrackItems();
				}
			}

	/// <summary>
	/// Empty the track list
	/// </summary>
			public void cmdCLEAR()
			{
				// Exceptions from clearing the list are swallowed, so this call does not fail.
				CurrentTrack = -1;
				try
				{
					oLstFiles.SelectedIndex = -1;
					oLstFiles.Items.Clear();
				}
				catch (Exception){}
			}

	/// <summary>
	/// Stop playing.
	/// </summary>
			public void cmdSTOP()
			{
				oMMPlayer.Ctlcontrols.stop();
			}

	/// <summary>
	/// create the tracklist
	/// </summary>
			public System.String[] getTrackList()
			{
				// Each row added by addFiles is an MP3ListItem, so the cast holds for them. The
				// URLs come back in list order, and an empty list gives an empty array.
				System.String[] strFiles = new System.String[this.oLstFiles.Items.Count];

				for(int i=0;i<this.oLstFiles.Items.Count;i++) strFiles[i] = ((TrackObjects.MP3ListItem)this.oLstFiles.Items[i]).URL;

				return strFiles;
			}

	/// <summary>
	/// play the selected track, or the first track if none is selected
	/// </summary>
			public void cmdPLAY()
			{
				if(!ChangingTrackOrder)
				{
					// With nothing selected the first row is chosen. Otherwise getNewTrack plays
					// the lowest selected row, because SelectedItem and SelectedIndex give the
					// first selection.
					if(oLstFiles.SelectedIndex==-1 && oLstFiles.Items.Count > 0)
					{
						CurrentTrack = 0;
						oLstFiles.SelectedIndex = CurrentTrack;
					}   
					getNewTrack();
				}
			}

	/// <summary>
	 /// Add files to track list
	 /// </summary>
			public void addFiles(System.String[] files)
			{
				try
				{
					System.IO.DirectoryInfo dirInf;

					foreach(string path in files)
					{
						// The path is checked both ways: as a folder to recurse into and as a file
						// with an extension.
						dirInf = new System.IO.DirectoryInfo(path);

						// Exists is true only for a folder, whatever other attributes it carries.
						if(dirInf.Exists)
						{
							System.IO.FileInfo[]		folderFiles;
							System.IO.DirectoryInfo[]	directories;

							folderFiles = dirInf.GetFiles();
							directories = dirInf.GetDirectories();


							System.Collections.ArrayList	files_and_directories = new System.Collections.ArrayList();
							// A folder's own files are put ahead of its subfolders, so they are
							// added first. Each subfolder is then expanded by the recursive call.
							for(int f = 0;f<folderFiles.Length;f++) files_and_directories.Add(folderFiles[f].FullName);
							for(int d = 0;d<directories.Length;d++) files_and_directories.Add(directories[d].FullName);

							System.String[] strFiles = (System.String[])files_and_directories.ToArray(typeof(System.String));

							addFiles(strFiles);
						}


						// The extension must be non-empty and listed (compared
						// case-insensitively), and the file must be reported online. Any other
						// path is dropped without a message.
						if((dirInf.Extension.Length>0)&&(isSupportedFiled(dirInf.Extension))&&(trResolve.checkFileIsOnline(path)))
						{

							oLstFiles.Items.Add(new MP3ListItem(trResolve.getFullFilePath(path)));
						}
					}
				}
				catch(Exception Exp)
				{
					// An exception stops the rest of this batch, but rows added before it stay in
					// the list.
					MessageBox.Show("Problem with MediaPlayerControl \r\n\r\n\r\n" + Exp.Message,"Adding Files",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}


	/// <summary>
	/// Override designer
	/// </summary>
			#region Component Designer generated code

			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uctMediaPlayer));
				this.oSplit1v = new System.Windows.Forms.Splitter();
				this.oPnlMainL = new System.Windows.Forms.Panel();
				this.oMMPlayer = new AxWMPLib.AxWindowsMediaPlayer();
				this.oPnlFilesBottom = new System.Windows.Forms.Panel();
				this.oBtnLoadTracklist = new System.Windows.Forms.Button();
				this.oBtnSaveTracklist = new System.Windows.Forms.Button();
				this.oBtnClear = new System.Windows.Forms.Button();
				this.oCmbMmGui = new System.Windows.Forms.ComboBox();
				this.oBtnUp = new System.Windows.Forms.Button();
				this.oBtnDown = new System.Windows.Forms.Button();
				this.oBtnAdd = new System.Windows.Forms.Button();
				this.oImgButtons = new System.Windows.Forms.ImageList(this.components);
				this.oPnlFilesTop = new System.Windows.Forms.Panel();
				this.oLblFilesTop = new System.Windows.Forms.Label();
				this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
				this.oLstFiles = new System.Windows.Forms.ListBox();
				this.oImgMmGui = new System.Windows.Forms.ImageList(this.components);
				this.oFldrBrowser1 = new System.Windows.Forms.FolderBrowserDialog();
				this.oImgTrackItems = new System.Windows.Forms.ImageList(this.components);
				this.oFileBrowser1 = new System.Windows.Forms.OpenFileDialog();
				this.oPnlFilesFill = new System.Windows.Forms.Panel();
				this.oContMen1 = new System.Windows.Forms.ContextMenu();
				this.oMnuAddFolder = new System.Windows.Forms.MenuItem();
				this.oMnuAddFiles = new System.Windows.Forms.MenuItem();
				this.oMnuIcons = new syviLia.MiscFormComponents.MenuIcons(this.components);
				this.oSaveFileBrowser1 = new System.Windows.Forms.SaveFileDialog();
				this.oPnlMainL.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.oMMPlayer)).BeginInit();
				this.oPnlFilesBottom.SuspendLayout();
				this.oPnlFilesTop.SuspendLayout();
				this.oPnlFilesFill.SuspendLayout();
				this.SuspendLayout();
				// 
				// oSplit1v
				// 
				this.oSplit1v.BackColor = System.Drawing.Color.Black;
				this.oSplit1v.Location = new System.Drawing.Point(560, 0);
				this.oSplit1v.Name = "oSplit1v";
				this.oSplit1v.Size = new System.Drawing.Size(8, 688);
				this.oSplit1v.TabIndex = 2;
				this.oSplit1v.TabStop = false;
				// 
				// oPnlMainL
				// 
				this.oPnlMainL.AutoScroll = true;
				this.oPnlMainL.AutoScrollMinSize = new System.Drawing.Size(350, 392);
				this.oPnlMainL.Controls.Add(this.oMMPlayer);
				this.oPnlMainL.Dock = System.Windows.Forms.DockStyle.Left;
				this.oPnlMainL.Location = new System.Drawing.Point(0, 0);
				this.oPnlMainL.Name = "oPnlMainL";
				this.oPnlMainL.Size = new System.Drawing.Size(560, 688);
				this.oPnlMainL.TabIndex = 1;
				// 
				// oMMPlayer
				// 
				this.oMMPlayer.ContainingControl = this;
				this.oMMPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
				this.oMMPlayer.Enabled = true;
				this.oMMPlayer.Location = new System.Drawing.Point(0, 0);
				this.oMMPlayer.Name = "oMMPlayer";
				this.oMMPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("oMMPlayer.OcxState")));
				this.oMMPlayer.Size = new System.Drawing.Size(560, 688);
				this.oMMPlayer.TabIndex = 0;
				this.toolTip1.SetToolTip(this.oMMPlayer, "Media player");
				this.oMMPlayer.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.oMMPlayer_PlayStateChange);
				this.oMMPlayer.OpenStateChange += new AxWMPLib._WMPOCXEvents_OpenStateChangeEventHandler(this.oMMPlayer_OpenStateChange);
				this.oMMPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(this.oMMPlayer_MediaError);
				this.oMMPlayer.MediaChange += new AxWMPLib._WMPOCXEvents_MediaChangeEventHandler(this.oMMPlayer_MediaChange);
				// 
				// oPnlFilesBottom
				// 
				this.oPnlFilesBottom.AutoScroll = true;
				this.oPnlFilesBottom.AutoScrollMinSize = new System.Drawing.Size(240, 40);
				this.oPnlFilesBottom.BackColor = System.Drawing.Color.White;
				this.oPnlFilesBottom.Controls.Add(this.oBtnLoadTracklist);
				this.oPnlFilesBottom.Controls.Add(this.oBtnSaveTracklist);
				this.oPnlFilesBottom.Controls.Add(this.oBtnClear);
				this.oPnlFilesBottom.Controls.Add(this.oCmbMmGui);
				this.oPnlFilesBottom.Controls.Add(this.oBtnUp);
				this.oPnlFilesBottom.Controls.Add(this.oBtnDown);
				this.oPnlFilesBottom.Controls.Add(this.oBtnAdd);
				this.oPnlFilesBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.oPnlFilesBottom.Location = new System.Drawing.Point(568, 640);
				this.oPnlFilesBottom.Name = "oPnlFilesBottom";
				this.oPnlFilesBottom.Size = new System.Drawing.Size(440, 48);
				this.oPnlFilesBottom.TabIndex = 3;
				// 
				// oBtnLoadTracklist
				// 
				this.oBtnLoadTracklist.BackColor = System.Drawing.Color.White;
				this.oBtnLoadTracklist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnLoadTracklist.ForeColor = System.Drawing.Color.Black;
				this.oBtnLoadTracklist.Image = ((System.Drawing.Image)(resources.GetObject("oBtnLoadTracklist.Image")));
				this.oBtnLoadTracklist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.oBtnLoadTracklist.Location = new System.Drawing.Point(256, 8);
				this.oBtnLoadTracklist.Name = "oBtnLoadTracklist";
				this.oBtnLoadTracklist.Size = new System.Drawing.Size(64, 24);
				this.oBtnLoadTracklist.TabIndex = 14;
				this.oBtnLoadTracklist.Text = "Load";
				this.oBtnLoadTracklist.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.toolTip1.SetToolTip(this.oBtnLoadTracklist, "Open a saved tracklist");
				this.oBtnLoadTracklist.Click += new System.EventHandler(this.oBtnLoadTracklist_Click);
				// 
				// oBtnSaveTracklist
				// 
				this.oBtnSaveTracklist.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnSaveTracklist.ForeColor = System.Drawing.Color.Black;
				this.oBtnSaveTracklist.Image = ((System.Drawing.Image)(resources.GetObject("oBtnSaveTracklist.Image")));
				this.oBtnSaveTracklist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.oBtnSaveTracklist.Location = new System.Drawing.Point(184, 8);
				this.oBtnSaveTracklist.Name = "oBtnSaveTracklist";
				this.oBtnSaveTracklist.Size = new System.Drawing.Size(64, 24);
				this.oBtnSaveTracklist.TabIndex = 13;
				this.oBtnSaveTracklist.Text = "Save";
				this.oBtnSaveTracklist.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
				this.toolTip1.SetToolTip(this.oBtnSaveTracklist, "Save a new tracklist");
				this.oBtnSaveTracklist.Click += new System.EventHandler(this.oBtnSaveTracklist_Click);
				// 
				// oBtnClear
				// 
				this.oBtnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnClear.ForeColor = System.Drawing.Color.White;
				this.oBtnClear.Image = ((System.Drawing.Image)(resources.GetObject("oBtnClear.Image")));
				this.oBtnClear.Location = new System.Drawing.Point(40, 8);
				this.oBtnClear.Name = "oBtnClear";
				this.oBtnClear.Size = new System.Drawing.Size(24, 24);
				this.oBtnClear.TabIndex = 12;
				this.toolTip1.SetToolTip(this.oBtnClear, "Clear the tracklist");
				this.oBtnClear.Click += new System.EventHandler(this.oBtnClear_Click);
				// 
				// oCmbMmGui
				// 
				this.oCmbMmGui.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.oCmbMmGui.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.oCmbMmGui.ItemHeight = 20;
				this.oCmbMmGui.Items.AddRange(new object[] {
																	   "none",
																	   "mini",
																	   "full"});
				this.oCmbMmGui.Location = new System.Drawing.Point(80, 8);
				this.oCmbMmGui.MaxDropDownItems = 3;
				this.oCmbMmGui.Name = "oCmbMmGui";
				this.oCmbMmGui.Size = new System.Drawing.Size(96, 26);
				this.oCmbMmGui.TabIndex = 9;
				this.toolTip1.SetToolTip(this.oCmbMmGui, "Change the media player control GUI");
				this.oCmbMmGui.SelectedIndexChanged += new System.EventHandler(this.oCmbMmGui_SelectedIndexChanged);
				this.oCmbMmGui.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.oCmbMmGui_DrawItem);
				// 
				// oBtnUp
				// 
				this.oBtnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnUp.ForeColor = System.Drawing.Color.White;
				this.oBtnUp.Image = ((System.Drawing.Image)(resources.GetObject("oBtnUp.Image")));
				this.oBtnUp.Location = new System.Drawing.Point(328, 6);
				this.oBtnUp.Name = "oBtnUp";
				this.oBtnUp.Size = new System.Drawing.Size(26, 26);
				this.oBtnUp.TabIndex = 1;
				this.toolTip1.SetToolTip(this.oBtnUp, "Move Selected Track(s) Up");
				this.oBtnUp.Click += new System.EventHandler(this.oBtnUp_Click);
				// 
				// oBtnDown
				// 
				this.oBtnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnDown.ForeColor = System.Drawing.Color.White;
				this.oBtnDown.Image = ((System.Drawing.Image)(resources.GetObject("oBtnDown.Image")));
				this.oBtnDown.Location = new System.Drawing.Point(356, 6);
				this.oBtnDown.Name = "oBtnDown";
				this.oBtnDown.Size = new System.Drawing.Size(26, 26);
				this.oBtnDown.TabIndex = 2;
				this.toolTip1.SetToolTip(this.oBtnDown, "Move Selected Track(s) Down ");
				this.oBtnDown.Click += new System.EventHandler(this.oBtnDown_Click);
				// 
				// oBtnAdd
				// 
				this.oBtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				this.oBtnAdd.ForeColor = System.Drawing.Color.White;
				this.oBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("oBtnAdd.Image")));
				this.oBtnAdd.Location = new System.Drawing.Point(8, 8);
				this.oBtnAdd.Name = "oBtnAdd";
				this.oBtnAdd.Size = new System.Drawing.Size(24, 24);
				this.oBtnAdd.TabIndex = 11;
				this.toolTip1.SetToolTip(this.oBtnAdd, "Add files to the track list");
				this.oBtnAdd.Click += new System.EventHandler(this.oBtnAdd_Click);
				// 
				// oImgButtons
				// 
				this.oImgButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
				this.oImgButtons.ImageSize = new System.Drawing.Size(17, 17);
				this.oImgButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgButtons.ImageStream")));
				this.oImgButtons.TransparentColor = System.Drawing.Color.Transparent;
				// 
				// oPnlFilesTop
				// 
				this.oPnlFilesTop.Controls.Add(this.oLblFilesTop);
				this.oPnlFilesTop.Dock = System.Windows.Forms.DockStyle.Top;
				this.oPnlFilesTop.Location = new System.Drawing.Point(568, 0);
				this.oPnlFilesTop.Name = "oPnlFilesTop";
				this.oPnlFilesTop.Size = new System.Drawing.Size(440, 16);
				this.oPnlFilesTop.TabIndex = 4;
				// 
				// oLblFilesTop
				// 
				this.oLblFilesTop.BackColor = System.Drawing.Color.Black;
				this.oLblFilesTop.Dock = System.Windows.Forms.DockStyle.Fill;
				this.oLblFilesTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				this.oLblFilesTop.ForeColor = System.Drawing.Color.White;
				this.oLblFilesTop.Location = new System.Drawing.Point(0, 0);
				this.oLblFilesTop.Name = "oLblFilesTop";
				this.oLblFilesTop.Size = new System.Drawing.Size(440, 16);
				this.oLblFilesTop.TabIndex = 6;
				this.oLblFilesTop.Text = "Track List";
				this.oLblFilesTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
				// 
				// oLstFiles
				// 
				this.oLstFiles.AllowDrop = true;
				this.oLstFiles.BackColor = System.Drawing.Color.White;
				this.oLstFiles.Dock = System.Windows.Forms.DockStyle.Fill;
				this.oLstFiles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
				this.oLstFiles.HorizontalExtent = 800;
				this.oLstFiles.HorizontalScrollbar = true;
				this.oLstFiles.ItemHeight = 18;
				this.oLstFiles.Location = new System.Drawing.Point(0, 0);
				this.oLstFiles.Name = "oLstFiles";
				this.oLstFiles.ScrollAlwaysVisible = true;
				this.oLstFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
				this.oLstFiles.Size = new System.Drawing.Size(440, 616);
				this.oLstFiles.TabIndex = 2;
				this.toolTip1.SetToolTip(this.oLstFiles, "Drag files here from your Operating System file explorer folders");
				this.oLstFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oLstFiles_KeyDown);
				this.oLstFiles.DoubleClick += new System.EventHandler(this.oLstFiles_DoubleClick);
				this.oLstFiles.DragDrop += new System.Windows.Forms.DragEventHandler(this.oLstFiles_DragDrop);
				this.oLstFiles.DragEnter += new System.Windows.Forms.DragEventHandler(this.oLstFiles_DragEnter);
				this.oLstFiles.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.oLstFiles_DrawItem);
				// 
				// oImgMmGui
				// 
				this.oImgMmGui.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
				this.oImgMmGui.ImageSize = new System.Drawing.Size(21, 20);
				this.oImgMmGui.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgMmGui.ImageStream")));
				this.oImgMmGui.TransparentColor = System.Drawing.Color.Transparent;
				// 
				// oFldrBrowser1
				// 
				this.oFldrBrowser1.SelectedPath = "Select the folder to add to the track list";
				// 
				// oImgTrackItems
				// 
				this.oImgTrackItems.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
				this.oImgTrackItems.ImageSize = new System.Drawing.Size(17, 18);
				this.oImgTrackItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("oImgTrackItems.ImageStream")));
				this.oImgTrackItems.TransparentColor = System.Drawing.Color.Transparent;
				// 
				// oFileBrowser1
				// 
				this.oFileBrowser1.Multiselect = true;
				this.oFileBrowser1.Title = "Select the individual files to add to the track list";
				// 
				// oPnlFilesFill
				// 
				this.oPnlFilesFill.AutoScroll = true;
				this.oPnlFilesFill.BackColor = System.Drawing.Color.White;
				this.oPnlFilesFill.Controls.Add(this.oLstFiles);
				this.oPnlFilesFill.Dock = System.Windows.Forms.DockStyle.Fill;
				this.oPnlFilesFill.Location = new System.Drawing.Point(568, 16);
				this.oPnlFilesFill.Name = "oPnlFilesFill";
				this.oPnlFilesFill.Size = new System.Drawing.Size(440, 624);
				this.oPnlFilesFill.TabIndex = 5;
				// 
				// oContMen1
				// 
				this.oContMen1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.oMnuAddFolder,
																						  this.oMnuAddFiles});
				// 
				// oMnuAddFolder
				// 
				this.oMnuAddFolder.Index = 0;
				this.oMnuIcons.SetMenuIcons(this.oMnuAddFolder, "1");
				this.oMnuAddFolder.OwnerDraw = true;
				this.oMnuAddFolder.Text = "Add an entire folder to the current track list";
				this.oMnuAddFolder.Click += new System.EventHandler(this.oMnuAddFolder_Click);
				// 
				// oMnuAddFiles
				// 
				this.oMnuAddFiles.Index = 1;
				this.oMnuIcons.SetMenuIcons(this.oMnuAddFiles, "0");
				this.oMnuAddFiles.OwnerDraw = true;
				this.oMnuAddFiles.Text = "Add a number of files to the current track list";
				this.oMnuAddFiles.Click += new System.EventHandler(this.oMnuAddFiles_Click);
				// 
				// oMnuIcons
				// 
				this.oMnuIcons.ImageList = this.oImgTrackItems;
				// 
				// uctMediaPlayer
				// 
				this.Controls.Add(this.oPnlFilesFill);
				this.Controls.Add(this.oPnlFilesTop);
				this.Controls.Add(this.oPnlFilesBottom);
				this.Controls.Add(this.oSplit1v);
				this.Controls.Add(this.oPnlMainL);
				this.Name = "uctMediaPlayer";
				this.Size = new System.Drawing.Size(1008, 688);
				this.Resize += new System.EventHandler(this.uctMediaPlayer_Resize);
				this.oPnlMainL.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.oMMPlayer)).EndInit();
				this.oPnlFilesBottom.ResumeLayout(false);
				this.oPnlFilesTop.ResumeLayout(false);
				this.oPnlFilesFill.ResumeLayout(false);
				this.ResumeLayout(false);

			}

			#endregion	


			private void oLstFiles_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
			{
				/// allow the file group to be dragged to the ListFiles for organising with

				try
				{
					// Only file drops get an effect; any other data leaves the effect at None, so
					// no drop is accepted.
					if(e.Data.GetDataPresent(DataFormats.FileDrop,false))
					{
						e.Effect = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
					}
				}
				catch(Exception)
				{
				}

			}

			private void oLstFiles_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
			{


				// put filenames in array

				try 
				{

					// A file drop carries a string array of full paths, which may mix files and
					// folders; addFiles sorts them out and reports its own errors.
					System.String[] droppedfiles = (System.String[])e.Data.GetData(DataFormats.FileDrop);
					addFiles(droppedfiles);

				}
				catch(Exception)
				{
				}
				
			}

			private void oCmbMmGui_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				// set the mm control gui selection
				oMMPlayer.uiMode = oCmbMmGui.SelectedItem.ToString();
			}


			private void oBtnUp_Click(object sender, System.EventArgs e)
			{
				///move the selected files up

				if(oLstFiles.SelectedIndex < 0) return;

				// SelectedIndices is in ascending order, so index 0 is the highest selected row.
				topSelectedTrackItem = oLstFiles.SelectedIndices[0];

				if(topSelectedTrackItem == 0) return;  // move up not possible.

				// Rows are moved from the top down so that a moved row never lands on a selected
				// row that has not yet been moved.
				for(int s=0;s<oLstFiles.SelectedIndices.Count;s++)
				{
					moveItemUp( oLstFiles.SelectedIndices[s]);
				}
			}

			private void oBtnDown_Click(object sender, System.EventArgs e)
			{
				/// move the selected files down
				
				if(oLstFiles.SelectedIndex<0) return;
								
				// The last entry of SelectedIndices is the lowest selected row.
				bottomSelectedTrackItem = oLstFiles.SelectedIndices[oLstFiles.SelectedIndices.Count-1];
			
				if(bottomSelectedTrackItem == oLstFiles.Items.Count-1) return; // already at the bottom
			
				// Rows are moved from the bottom up, for the same reason as in the Up handler.
				for(int s=oLstFiles.SelectedIndices.Count-1;s>=0;s--)
				{
					moveItemDown(oLstFiles.SelectedIndices[s]);
				}

			}

			private void oBtnClearList_Click(object sender, System.EventArgs e)
			{
				oLstFiles.Items.Clear();
				oMMPlayer.Ctlcontrols.stop();
			}

			private void oLstFiles_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				// delete selected item in list

				if(e.KeyCode == Keys.Delete)
				{
					if(oLstFiles.SelectedIndex == -1) return;

					// Playback is stopped and the flag is raised before rows are removed, so
					// selection changes during removal do not load a track. No track is current
					// until getNewTrack plays the first row that is left.
					ChangingTrackOrder = true;
					CurrentTrack = -1;
					oMMPlayer.Ctlcontrols.stop();
					for(int i=oLstFiles.Items.Count-1; i>-1; i--)  // move from the end to avoid messing up the indexes
					{
						if(oLstFiles.SelectedItems.Contains(oLstFiles.Items[i])) oLstFiles.Items.RemoveAt(i);
					}
					ChangingTrackOrder = false;

					if(oLstFiles.Items.Count > 0)
					{
						// Selecting row 0 alone is enough, because every previously selected row
						// has been removed.
						oLstFiles.SelectedIndex = 0;
						// After a delete, the first row is selected and played. CurrentTrack is
						// set by getNewTrack.
						getNewTrack();
					}
				}

			}


			private void oBtnSaveTracklist_Click(object sender, System.EventArgs e)
			{
				// An empty list is refused before any dialog opens.
				if(oLstFiles.Items.Count < 1)
				{
					MessageBox.Show("There are no tracks to save\r\n\r\n\r\n" +
						"please retry when there are some tracks to save", "XML Tracklist Save ERROR", MessageBoxButtons.OK,MessageBoxIcon.Error);

				}
				else
				{
					oSaveFileBrowser1.Title = "Please select where to save your track list to";
					oSaveFileBrowser1.Filter = "XML Files | *.xml";       
					oSaveFileBrowser1.FilterIndex = 1 ;
					oSaveFileBrowser1.FileName = "Tracklist.xml"; //defaultsname

					DialogResult returnresult = oSaveFileBrowser1.ShowDialog(this);	

					if (returnresult == DialogResult.OK)
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(oSaveFileBrowser1.FileName);

						// The extension test is case-insensitive, so Tracklist.XML is accepted.
						if(!fileInfo.Extension.ToLower().Equals(".xml"))
						{
							MessageBox.Show("Problem with MediaPlayer Control SaveTracklist \r\n\r\n\r\n" +
								" The saved tracklist file must be an XML file, please retry", "XML Tracklist Save ERROR", 
								MessageBoxButtons.OK,MessageBoxIcon.Error);

						}
						else
						{
							XMLReadWrite xmlSave = new XMLReadWrite();
							// Rows are handed to the writer as an enumerator, in list order.
							xmlSave.WriteXMLTrackList(oSaveFileBrowser1.FileName, oLstFiles.Items.GetEnumerator());
						}
					}
				}
			}


			private void oBtnLoadTracklist_Click(object sender, System.EventArgs e)
			{
				oFileBrowser1.Title = "Please select where to load the track list from";
				oFileBrowser1.Filter = "XML Files | *.xml";       
				oFileBrowser1.FilterIndex = 1 ;
				// The dialog is shared with AddFiles, which sets Multiselect back to true; each
				// caller sets every option it relies on before showing it.
				oFileBrowser1.Multiselect = false; 
			
				DialogResult returnresult = oFileBrowser1.ShowDialog(this);	

				if (returnresult == DialogResult.OK)
				{
					System.IO.FileInfo fileInfo = new System.IO.FileInfo(oFileBrowser1.FileName);

					if(!fileInfo.Extension.ToLower().Equals(".xml"))
					{
						MessageBox.Show("Problem with MediaPlayer Control LoadTracklist \r\n\r\n\r\n" +
							" The requested tracklist file must be an XML file, please retry", "XML Tracklist Load ERROR", 
							MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
					else
					{
						DialogResult clearCurrentTracks = MessageBox.Show("This operation could take a some time, as the track list may contain references" +
							"\r\n to a remote computers tracks. Where the remote computer status needs to be" +
							"\nchecked for availability, prior to loading its tracks" +
							"\r\n\r\n\r\nOnly those files that are available will be added to the track list\r\n\r\nAre you sure you wish to proceed ?","XML Tracklist Load", 
							MessageBoxButtons.YesNo,MessageBoxIcon.Information);

						if(clearCurrentTracks == DialogResult.Yes)
						{
							// Answering No leaves the current list untouched. Answering Yes
							// empties it before the loaded paths are added.
							cmdCLEAR();
							XMLReadWrite xmlLoad = new XMLReadWrite();
							xmlLoad.ReadXMLTrackList(oFileBrowser1.FileName);
							System.String[] strFiles = xmlLoad.getXMLReadFiles;
							/// add them to the list box
							this.addFiles(strFiles);
							MessageBox.Show("The XML has been parsed and the tracklist now contains\r\nall the available tracks that were present in the XML file", "XML Tracklist Load", 
								MessageBoxButtons.OK,MessageBoxIcon.Information);

						}
					}
				}
			}

			private void oBtnAdd_Click(object sender, System.EventArgs e)
			{	
				Button b = (Button)sender;
				// The context menu opens at (5,5) relative to the clicked button.
				oContMen1.Show(b,new Point(5,5));
			}

			private void oMnuAddFolder_Click(object sender, System.EventArgs e)
			{
				///add an entire folder to the track list
				AddFolder();

			}

			private void oMnuAddFiles_Click(object sender, System.EventArgs e)
			{
				AddFiles();
			}

			private void oBtnClear_Click(object sender, System.EventArgs e)
			{
				cmdCLEAR();
			}

			private void oLstFiles_DoubleClick(object sender, System.EventArgs e)
			{
				///play the selected item
				///
				getNewTrack();
				redrawTrackItems();
			}

			private void uctMediaPlayer_Resize(object sender, System.EventArgs e)
			{
				// The left panel takes 60% of the player width plus the list width. The product
				// comes first, so 1050 px gives 630.
				this.oPnlMainL.Width = (this.oMMPlayer.Width+this.oLstFiles.Width)*60/100;
				// Places the splitter just past the resized left panel.
				this.oSplit1v.Location = new Point(oPnlMainL.Top+1,oPnlMainL.Left+1);
			}

			private void oCmbMmGui_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
			{
				// Make sure the index is within bounds.
				if (e.Index != -1)
				{
					// Get the background rectangle and fill it -
					// This ensures that the color is removed from the previous string.
					e.DrawBackground();

					// Then draw the color in the rectangle:
					Brush FontBrush = Brushes.Black;
					Font textFont = e.Font; 

					//store the image we are using to display the gui choice
					System.Drawing.Image guiImage =  this.oImgMmGui.Images[e.Index];

					//first draw the main image
					e.Graphics.DrawImage(guiImage,new Point(e.Bounds.X,e.Bounds.Y));

					// now draw the text
					e.Graphics.DrawString(oCmbMmGui.Items[e.Index].ToString(), textFont, FontBrush,new Point(guiImage.Width+5,e.Bounds.Y+2));

					//redraw the image so the text does not go under the gui image
					e.Graphics.DrawImage(guiImage,new Point(e.Bounds.X,e.Bounds.Y));

					// Draw the focus rectangle.
					e.DrawFocusRectangle();
				}		
			
			}

			private void oLstFiles_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
			{
				// Make sure the index is within bounds.
				if(e.Index!=-1)
				{
					// Get the background rectangle and fill it -
					// This ensures that the color is removed from the previous string.
					e.DrawBackground();

					// Then draw the color in the rectangle:
					Brush FontBrush = Brushes.Black;
					Font textFont = e.Font; 

					//store the image we are using to display
					System.Drawing.Image trackItem =  this.oImgTrackItems.Images[0];

					//first draw the main image
					e.Graphics.DrawImage(trackItem,new Point(e.Bounds.X,e.Bounds.Y));

					// now draw the text
					if(e.Index==this.CurrentTrack)
					{
						// A new bold Font is made on every paint of the current row, and disposed
						// once the row is drawn.
						using(Font boldFont = new System.Drawing.Font(textFont.FontFamily.GetName(0), textFont.Size, System.Drawing.FontStyle.Bold))
							e.Graphics.DrawString(oLstFiles.Items[e.Index].ToString(), boldFont, FontBrush,new Point(trackItem.Width+5,e.Bounds.Y));
					}
					else
					{
						e.Graphics.DrawString(oLstFiles.Items[e.Index].ToString(), textFont, FontBrush,new Point(trackItem.Width+5,e.Bounds.Y));
					}


					//redraw the image so the text does not go under the gui image
					e.Graphics.DrawImage(trackItem,new Point(e.Bounds.X,e.Bounds.Y));

					// Draw the focus rectangle.
					e.DrawFocusRectangle();
				}
			}

			private void oMMPlayer_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
			{
				try
				{
					// If the media object is not IWMPMedia2, m is null, and the resulting
					// exception is shown by the catch below without skipping to the next track.
					IWMPMedia2 m = e.pMediaObject as IWMPMedia2;
					IWMPErrorItem err = m.Error;
					// The error code is shown in hexadecimal, together with the media's source
					// URL.
					MessageBox.Show("Problem with MediaPlayer Control uctMediaPlayer \r\n\r\n\r\n" + err.errorCode.ToString("X") + " in " + m.sourceURL,"Media Control ERROR",
						MessageBoxButtons.OK,MessageBoxIcon.Error);

					// After the message the player moves to the next row, if there is one.
					cmdFF();
				}
				catch(Exception Exp)
				{
					MessageBox.Show("Problem with MediaPlayer Control uctMediaPlayer \r\n\r\n\r\n" + Exp.ToString(),"Media Control ERROR",
						MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}

			private void oMMPlayer_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
			{
				// Stopped is the signal that a track has ended only when allowFF is set and
				// MediaEnded came before it; a stopped track stays stopped.
				WMPLib.WMPPlayState s = (WMPLib.WMPPlayState)e.newState;
				switch (s)
				{
					case WMPLib.WMPPlayState.wmppsMediaEnded:
						mediaEnded = true;
						break;
					case WMPLib.WMPPlayState.wmppsStopped:
						// Typical sequence: MediaChange at position 0 sets allowFF, the track ends
						// with MediaEnded, and the following Stopped calls cmdFF. The next track's
						// MediaChange then sets allowFF again.
						if(allowFF&&mediaEnded)
						{
							cmdFF();
							allowFF = false;
						}
						// Cleared on every Stopped, so a later manual stop does not count as a
						// track end.
						mediaEnded = false;
						break;
					default:
						break;
		
				}
			}

			private void oMMPlayer_MediaChange(object sender, AxWMPLib._WMPOCXEvents_MediaChangeEvent e)
			{
				double currentpos =  this.oMMPlayer.Ctlcontrols.currentPosition;
            
				// Math.Ceiling(0.000) is 0, so the test holds only for positions in (-1, 0]. A
				// position of 0.0 sets allowFF, while 0.2 rounds up to 1 and clears it.
				if(Math.Ceiling(currentpos).Equals(Math.Ceiling(0.000)))
				{
					allowFF = true;
				}
				else
				{
					allowFF = false;
				}
			}

			private void oMMPlayer_OpenStateChange(object sender, AxWMPLib._WMPOCXEvents_OpenStateChangeEvent e)
			{
				/// OpenStateChange is used instead of NewStream, because the other method was resulting in 
				///the controler not connected error
				oMMPlayer.Ctlcontrols.play();
			}

			private void redrawTrackItems()
			{ 
				// Update paints the invalidated area at once, so DrawItem has drawn the new bold
				// row before the call returns.
				oLstFiles.Invalidate(oLstFiles.Bounds);
				oLstFiles.Update();
			}
/// <summary>
/// load and play the selected track, or skip to the next one if it is not available
/// </summary>
			private void getNewTrack()
			{
				// A track is loaded only when a row is selected and no rows are being moved or
				// deleted.
				if (oLstFiles.SelectedIndex != -1 && !ChangingTrackOrder)
				{
					try
					{
						string url = ((TrackObjects.MP3ListItem)oLstFiles.SelectedItem).URL;
						// CurrentTrack is set before the online check, so that an offline row
						// makes cmdFF step on from this row. For example, if row 1 of rows 0 to 2
						// is offline, row 2 is played instead.
						CurrentTrack = oLstFiles.SelectedIndex;
				
						if(trResolve.checkFileIsOnline(url))
						{							
							oMMPlayer.URL = url;
							this.oMMPlayer.Ctlcontrols.play();

							CurrentMediaTrackEventArgs e = new CurrentMediaTrackEventArgs(url);
							OnCurrentMediaTrack(e);


						}
						else
						{
							// An offline last row ends the chain, because cmdFF does nothing
							// there.
							cmdFF();
						}
					}
					catch(InvalidCastException)
					{
						/// do nothing    
					}
					catch(Exception Exp)
					{
						MessageBox.Show("Problem with track selection uctMediaPlayer \r\n\r\n\r\n" + Exp.Message,"Track Selection ERROR",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}

			private void moveItemDown(int item)
			{
				ChangingTrackOrder = true;
				// A row already at the bottom cannot move down.
				if(item == oLstFiles.Items.Count-1) return; // can not mode down any more

				// Swapping CurrentTrack with the neighbouring row keeps it on the same track: if
				// the current track was at 1 it goes to 2, and a current track at 2 goes to 1.
				if(CurrentTrack == item) CurrentTrack = item+1;
				else if(CurrentTrack == item+1) CurrentTrack = item;
				// The row is inserted first and the old copy removed after. For example, moving
				// row 1 in [A,B,C,D] gives [A,B,C,B,D] and then [A,C,B,D].
				oLstFiles.Items.Insert(item+2,oLstFiles.Items[item]);
				oLstFiles.Items.RemoveAt(item);

				ChangingTrackOrder = false;
				oLstFiles.SelectedIndex = item+1;
			}

			private void moveItemUp(int item)
			{
				ChangingTrackOrder = true;
				if(item == 0) return; // can not mode up any more

				// Taking the row out before inserting it at item-1 leaves the rows below with their
				// indices and selections, whether the ListBox shifts selected indices (.NET) or
				// not (Mono), so each selected row is moved once.
				if(CurrentTrack == item) CurrentTrack = item-1;
				else if(CurrentTrack == item-1) CurrentTrack = item;
				// For example, moving row 2 in [A,B,C] gives [A,B] after the removal and then
				// [A,C,B].
				object track = oLstFiles.Items[item];
				oLstFiles.Items.RemoveAt(item);
				oLstFiles.Items.Insert(item-1,track);

				ChangingTrackOrder = false;
				oLstFiles.SelectedIndex = item-1;
			}
	
			private bool isSupportedFiled(string fileExtension)
			{
				// Lower-casing first makes .MP3 match .mp3.
				if(supportedFiles.Contains(fileExtension.ToLower()))
				{		
					return true;
				}
				else
				{
					return false;
				}
			}
		
			private void setUpSupportedFiles()
			{
				//This is obtained from the manual after a full list was downloaded
				//    from a microsoft site
				supportedFiles.Add(".wav");
				supportedFiles.Add(".snd");
				supportedFiles.Add(".au");
				supportedFiles.Add(".aif");
				supportedFiles.Add(".aifc");
				supportedFiles.Add(".aiff");
				supportedFiles.Add(".wma");
				supportedFiles.Add(".mp3");
				supportedFiles.Add(".asf");
				supportedFiles.Add(".wm");
				supportedFiles.Add(".wma");
			}

			private string getSupportesFiles()
			{
				string allFiles = "";
				foreach(string file in supportedFiles)
				{		
					// Each extension is followed by a newline; an empty list gives an empty
					// string.
					allFiles += file + "\n";
				}
				return allFiles;
			}

		
			private void AddFolder()
			{
				DialogResult returnresult = oFldrBrowser1.ShowDialog(this);	
				if(returnresult == DialogResult.OK)
				{
					string sSelDir = oFldrBrowser1.SelectedPath;

					System.Collections.ArrayList files_and_directories = new ArrayList();

					///this next two statements get the files and the files in sub folders
					System.String[] strFiles = System.IO.Directory.GetFiles(sSelDir);
					for(int f=0;f<strFiles.Length;f++) files_and_directories.Add(strFiles[f]);

					System.String[] strDirs = System.IO.Directory.GetDirectories(sSelDir);
					for(int d=0;d<strDirs.Length;d++) files_and_directories.Add(strDirs[d]);

					//make it a string array ready for ading
					System.String[] files = (System.String[])files_and_directories.ToArray(System.Type.GetType("System.String"));

					///add the files to teh list box
					this.addFiles(files);
				}

			}

			private void AddFiles()
			{
				oFileBrowser1.Title = "Please select which tracks to load";
				// The Title, Filter, Multiselect and FileName set by the track list loader are all
				// reset, because the dialog is shared.
				oFileBrowser1.Filter = "All files (*.*)|*.*";

				oFileBrowser1.FilterIndex = 1 ;
				oFileBrowser1.Multiselect = true;
				oFileBrowser1.FileName = "";

				DialogResult returnresult = oFileBrowser1.ShowDialog(this);	

				if (returnresult == DialogResult.OK)
				{
					System.String[] strFiles = oFileBrowser1.FileNames;
					this.addFiles(strFiles);
				}
			}

	}
}
