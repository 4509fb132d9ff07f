/*
 * Runs a Windows Forms screen that collects a list of scales and a list of images, then either
 * sends the images to the scales or writes an image register text file through
 * DibalImage.ImagePalletized. DataLoad builds the DataTables in the shared DataSet ds, fills the
 * lookup tables behind the grid combo columns and binds each grid. GetScales and GetImages turn
 * the bound rows into DibalScale and DibalImageStruct arrays, which the two action buttons
 * consume. The two checkboxes work as a pair: after DataLoad, exactly one of file mode or folder
 * mode is on. That choice decides which image table GetImages reads and which library send
 * functions are called.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics;
using DibalImage;
using DibalScale = DibalImage.ImagePalletized.DibalScale;

namespace DibalImageDemoCSharp
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnImageRegisterGenerator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox gImgGenerateScales;
		private System.Windows.Forms.Button btnImgDeleteScales;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Button btnImgGenerateScales;
		private System.Windows.Forms.TextBox txtImgNScales;
		private System.Windows.Forms.DataGridView grvImageScales;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.RadioButton rdbConcatenate;
		private System.Windows.Forms.RadioButton rdbReplace;
		private System.Windows.Forms.Button btnImagefileGenerator;
		private System.Windows.Forms.DataGridView grvImages;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgMasterAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgGroup;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgIpAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgReceptionPortRx;
		private System.Windows.Forms.DataGridViewComboBoxColumn ImgModel;
		private System.Windows.Forms.DataGridViewComboBoxColumn ImgDisplaySize;
		private System.Windows.Forms.Label lblResult;
		private System.Windows.Forms.Label lblDibalImageVersion;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DataGridView grvImageFolder;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgPath;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgId;
		private System.Windows.Forms.DataGridViewComboBoxColumn ImgType;
		private System.Windows.Forms.DataGridViewTextBoxColumn ImgPathFolder;
		private System.Windows.Forms.DataGridViewComboBoxColumn ImgTypeFolder;
		private System.Windows.Forms.CheckBox chkImageFolder;
		private System.Windows.Forms.CheckBox chkImageFile;

		/// <summary>
		/// Owns every table the form uses. ImageScales, Images and ImageFolder hold user rows, and
		/// ImageScalesModel, ImageScalesDisplaySize, ImageType and ImageTypeFolder feed the combo
		/// columns. Every access looks a table up by name, so renaming one in DataLoad means
		/// renaming every lookup.
		/// </summary>
		private DataSet ds = new DataSet();

		/// <summary>
		/// Model names passed to the DibalScale constructor. GetScales maps combo value "0" to the
		/// first and any other non-empty value to the second.
		/// </summary>
		private const string MODEL500RANGE="500RANGE";
		private const string MODELLSERIES="LSERIES";

		#region Constructor
		public Form1()
		{
			// InitializeComponent has to run first because DataLoad sets properties on the
			// controls it creates.
			InitializeComponent();
			DataLoad();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Releases the designer components only on an explicit Dispose, not from the finalizer,
		/// then lets the base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out every control and wires the event handlers; data binding is left to
		/// DataLoad.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			btnImageRegisterGenerator = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			groupBox2 = new System.Windows.Forms.GroupBox();
			lblVersion = new System.Windows.Forms.Label();
			panel1 = new System.Windows.Forms.Panel();
			lblDibalImageVersion = new System.Windows.Forms.Label();
			panel2 = new System.Windows.Forms.Panel();
			groupBox3 = new System.Windows.Forms.GroupBox();
			chkImageFolder = new System.Windows.Forms.CheckBox();
			chkImageFile = new System.Windows.Forms.CheckBox();
			label4 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			grvImageFolder = new System.Windows.Forms.DataGridView();
			ImgPathFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgTypeFolder = new System.Windows.Forms.DataGridViewComboBoxColumn();
			grvImages = new System.Windows.Forms.DataGridView();
			ImgPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgId = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgType = new System.Windows.Forms.DataGridViewComboBoxColumn();
			groupBox6 = new System.Windows.Forms.GroupBox();
			gImgGenerateScales = new System.Windows.Forms.GroupBox();
			btnImgDeleteScales = new System.Windows.Forms.Button();
			label23 = new System.Windows.Forms.Label();
			btnImgGenerateScales = new System.Windows.Forms.Button();
			txtImgNScales = new System.Windows.Forms.TextBox();
			grvImageScales = new System.Windows.Forms.DataGridView();
			ImgMasterAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgIpAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgReceptionPortRx = new System.Windows.Forms.DataGridViewTextBoxColumn();
			ImgModel = new System.Windows.Forms.DataGridViewComboBoxColumn();
			ImgDisplaySize = new System.Windows.Forms.DataGridViewComboBoxColumn();
			groupBox13 = new System.Windows.Forms.GroupBox();
			rdbConcatenate = new System.Windows.Forms.RadioButton();
			rdbReplace = new System.Windows.Forms.RadioButton();
			btnImagefileGenerator = new System.Windows.Forms.Button();
			lblResult = new System.Windows.Forms.Label();
			groupBox2.SuspendLayout();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grvImageFolder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(grvImages)).BeginInit();
			groupBox6.SuspendLayout();
			gImgGenerateScales.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(grvImageScales)).BeginInit();
			groupBox13.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnImageRegisterGenerator
			// 
			btnImageRegisterGenerator.BackColor = System.Drawing.Color.PowderBlue;
			btnImageRegisterGenerator.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnImageRegisterGenerator.Location = new System.Drawing.Point(28, 34);
			btnImageRegisterGenerator.Margin = new System.Windows.Forms.Padding(6, 4, 6, 4);
			btnImageRegisterGenerator.Name = "btnImageRegisterGenerator";
			btnImageRegisterGenerator.Size = new System.Drawing.Size(252, 58);
			btnImageRegisterGenerator.TabIndex = 4;
			btnImageRegisterGenerator.Text = "Send Images";
			btnImageRegisterGenerator.UseVisualStyleBackColor = false;
			btnImageRegisterGenerator.Click += new System.EventHandler(btnImageRegisterGenerator_Click);
			// 
			// label1
			// 
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label1.ForeColor = System.Drawing.Color.Black;
			label1.Location = new System.Drawing.Point(850, -1);
			label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(143, 68);
			label1.TabIndex = 27;
			label1.Text = "Example Scales S.L.,\r\nSample Street, nº 1\r\n00000 Sampletown\r\nTlf:(+00)000000000";
			label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(btnImageRegisterGenerator);
			groupBox2.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox2.Location = new System.Drawing.Point(459, 569);
			groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			groupBox2.Name = "groupBox2";
			groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			groupBox2.Size = new System.Drawing.Size(308, 113);
			groupBox2.TabIndex = 29;
			groupBox2.TabStop = false;
			groupBox2.Text = "Send Images";
			// 
			// lblVersion
			// 
			lblVersion.AutoSize = true;
			lblVersion.BackColor = System.Drawing.Color.Transparent;
			lblVersion.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblVersion.Location = new System.Drawing.Point(18, 14);
			lblVersion.Name = "lblVersion";
			lblVersion.Size = new System.Drawing.Size(159, 23);
			lblVersion.TabIndex = 32;
			lblVersion.Text = "ImageSDK 1.0.0.2";
			// 
			// panel1
			// 
			panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			panel1.Controls.Add(lblDibalImageVersion);
			panel1.Controls.Add(lblVersion);
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(1087, 50);
			panel1.TabIndex = 35;
			// 
			// lblDibalImageVersion
			// 
			lblDibalImageVersion.AutoSize = true;
			lblDibalImageVersion.BackColor = System.Drawing.Color.Transparent;
			lblDibalImageVersion.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblDibalImageVersion.Location = new System.Drawing.Point(745, 14);
			lblDibalImageVersion.Name = "lblDibalImageVersion";
			lblDibalImageVersion.Size = new System.Drawing.Size(189, 23);
			lblDibalImageVersion.TabIndex = 33;
			lblDibalImageVersion.Text = "DibalImage.dll 1.0.0.3";
			lblDibalImageVersion.Click += new System.EventHandler(lblDibalImageVersion_Click);
			// 
			// panel2
			// 
			panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
			panel2.Controls.Add(label1);
			panel2.Location = new System.Drawing.Point(0, 689);
			panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			panel2.Name = "panel2";
			panel2.Size = new System.Drawing.Size(1087, 66);
			panel2.TabIndex = 36;
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(chkImageFolder);
			groupBox3.Controls.Add(chkImageFile);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(label3);
			groupBox3.Controls.Add(grvImageFolder);
			groupBox3.Controls.Add(grvImages);
			groupBox3.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox3.Location = new System.Drawing.Point(12, 53);
			groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			groupBox3.Name = "groupBox3";
			groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			groupBox3.Size = new System.Drawing.Size(941, 266);
			groupBox3.TabIndex = 39;
			groupBox3.TabStop = false;
			groupBox3.Text = "Images";
			groupBox3.Enter += new System.EventHandler(groupBox3_Enter);
			// 
			// chkImageFolder
			// 
			chkImageFolder.AutoSize = true;
			chkImageFolder.Location = new System.Drawing.Point(6, 160);
			chkImageFolder.Name = "chkImageFolder";
			chkImageFolder.Size = new System.Drawing.Size(15, 14);
			chkImageFolder.TabIndex = 43;
			chkImageFolder.UseVisualStyleBackColor = true;
			chkImageFolder.CheckedChanged += new System.EventHandler(chkImageFolder_CheckedChanged);
			// 
			// chkImageFile
			// 
			chkImageFile.AutoSize = true;
			chkImageFile.Location = new System.Drawing.Point(6, 51);
			chkImageFile.Name = "chkImageFile";
			chkImageFile.Size = new System.Drawing.Size(15, 14);
			chkImageFile.TabIndex = 42;
			chkImageFile.UseVisualStyleBackColor = true;
			chkImageFile.CheckedChanged += new System.EventHandler(chkImageFile_CheckedChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(26, 138);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(49, 19);
			label4.TabIndex = 41;
			label4.Text = "Folder";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(26, 27);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(47, 19);
			label3.TabIndex = 40;
			label3.Text = "Image";
			// 
			// grvImageFolder
			// 
			grvImageFolder.AllowUserToAddRows = false;
			grvImageFolder.AllowUserToResizeColumns = false;
			grvImageFolder.BackgroundColor = System.Drawing.Color.LightGray;
			grvImageFolder.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			grvImageFolder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			grvImageFolder.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grvImageFolder.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				ImgPathFolder,
				ImgTypeFolder});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			grvImageFolder.DefaultCellStyle = dataGridViewCellStyle2;
			grvImageFolder.GridColor = System.Drawing.Color.Silver;
			grvImageFolder.Location = new System.Drawing.Point(26, 160);
			grvImageFolder.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			grvImageFolder.Name = "grvImageFolder";
			grvImageFolder.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			grvImageFolder.Size = new System.Drawing.Size(905, 56);
			grvImageFolder.TabIndex = 39;
			grvImageFolder.SelectionChanged += new System.EventHandler(grvImageFolder_SelectionChanged);
			// 
			// ImgPathFolder
			// 
			ImgPathFolder.FillWeight = 120F;
			ImgPathFolder.HeaderText = "Path";
			ImgPathFolder.MaxInputLength = 0;
			ImgPathFolder.Name = "ImgPathFolder";
			ImgPathFolder.Width = 708;
			// 
			// ImgTypeFolder
			// 
			ImgTypeFolder.HeaderText = "Type";
			ImgTypeFolder.Name = "ImgTypeFolder";
			ImgTypeFolder.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			ImgTypeFolder.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			ImgTypeFolder.Width = 154;
			// 
			// grvImages
			// 
			grvImages.AllowUserToAddRows = false;
			grvImages.AllowUserToResizeColumns = false;
			grvImages.BackgroundColor = System.Drawing.Color.LightGray;
			grvImages.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.Gainsboro;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			grvImages.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			grvImages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grvImages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				ImgPath,
				ImgId,
				ImgType});
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			grvImages.DefaultCellStyle = dataGridViewCellStyle4;
			grvImages.GridColor = System.Drawing.Color.Silver;
			grvImages.Location = new System.Drawing.Point(26, 51);
			grvImages.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			grvImages.Name = "grvImages";
			grvImages.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			grvImages.Size = new System.Drawing.Size(905, 58);
			grvImages.TabIndex = 38;
			grvImages.SelectionChanged += new System.EventHandler(grvImages_SelectionChanged);
			// 
			// ImgPath
			// 
			ImgPath.FillWeight = 120F;
			ImgPath.HeaderText = "Path";
			ImgPath.MaxInputLength = 0;
			ImgPath.Name = "ImgPath";
			ImgPath.Width = 555;
			// 
			// ImgId
			// 
			ImgId.FillWeight = 140F;
			ImgId.HeaderText = "Image ID";
			ImgId.MaxInputLength = 15;
			ImgId.Name = "ImgId";
			ImgId.Width = 153;
			// 
			// ImgType
			// 
			ImgType.HeaderText = "Type";
			ImgType.Name = "ImgType";
			ImgType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			ImgType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			ImgType.Width = 154;
			// 
			// groupBox6
			// 
			groupBox6.Controls.Add(gImgGenerateScales);
			groupBox6.Controls.Add(grvImageScales);
			groupBox6.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox6.Location = new System.Drawing.Point(12, 326);
			groupBox6.Name = "groupBox6";
			groupBox6.Size = new System.Drawing.Size(941, 236);
			groupBox6.TabIndex = 44;
			groupBox6.TabStop = false;
			groupBox6.Text = "Scales";
			// 
			// gImgGenerateScales
			// 
			gImgGenerateScales.Controls.Add(btnImgDeleteScales);
			gImgGenerateScales.Controls.Add(label23);
			gImgGenerateScales.Controls.Add(btnImgGenerateScales);
			gImgGenerateScales.Controls.Add(txtImgNScales);
			gImgGenerateScales.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			gImgGenerateScales.Location = new System.Drawing.Point(8, 21);
			gImgGenerateScales.Name = "gImgGenerateScales";
			gImgGenerateScales.Size = new System.Drawing.Size(538, 77);
			gImgGenerateScales.TabIndex = 6;
			gImgGenerateScales.TabStop = false;
			gImgGenerateScales.Text = "Generate scales automatically";
			// 
			// btnImgDeleteScales
			// 
			btnImgDeleteScales.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnImgDeleteScales.Location = new System.Drawing.Point(402, 25);
			btnImgDeleteScales.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			btnImgDeleteScales.Name = "btnImgDeleteScales";
			btnImgDeleteScales.Size = new System.Drawing.Size(124, 37);
			btnImgDeleteScales.TabIndex = 2;
			btnImgDeleteScales.Text = "Delete scales";
			btnImgDeleteScales.UseVisualStyleBackColor = true;
			btnImgDeleteScales.Click += new System.EventHandler(btnImgDeleteScales_Click);
			// 
			// label23
			// 
			label23.AutoSize = true;
			label23.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			label23.Location = new System.Drawing.Point(14, 34);
			label23.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			label23.Name = "label23";
			label23.Size = new System.Drawing.Size(114, 19);
			label23.TabIndex = 20;
			label23.Text = "Generate scales:";
			// 
			// btnImgGenerateScales
			// 
			btnImgGenerateScales.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnImgGenerateScales.Location = new System.Drawing.Point(263, 25);
			btnImgGenerateScales.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			btnImgGenerateScales.Name = "btnImgGenerateScales";
			btnImgGenerateScales.Size = new System.Drawing.Size(124, 37);
			btnImgGenerateScales.TabIndex = 1;
			btnImgGenerateScales.Text = "Generate scales";
			btnImgGenerateScales.UseVisualStyleBackColor = true;
			btnImgGenerateScales.Click += new System.EventHandler(btnImgGenerateScales_Click);
			// 
			// txtImgNScales
			// 
			txtImgNScales.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			txtImgNScales.Location = new System.Drawing.Point(133, 34);
			txtImgNScales.MaxLength = 5;
			txtImgNScales.Name = "txtImgNScales";
			txtImgNScales.Size = new System.Drawing.Size(103, 22);
			txtImgNScales.TabIndex = 0;
			txtImgNScales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			txtImgNScales.KeyUp += new System.Windows.Forms.KeyEventHandler(txtImgNScales_KeyUp);
			// 
			// grvImageScales
			// 
			grvImageScales.AllowUserToResizeColumns = false;
			grvImageScales.BackgroundColor = System.Drawing.Color.LightGray;
			grvImageScales.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.Gainsboro;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			grvImageScales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			grvImageScales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			grvImageScales.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				ImgMasterAddress,
				ImgGroup,
				ImgIpAddress,
				ImgReceptionPortRx,
				ImgModel,
				ImgDisplaySize});
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.DeepSkyBlue;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			grvImageScales.DefaultCellStyle = dataGridViewCellStyle6;
			grvImageScales.GridColor = System.Drawing.Color.Silver;
			grvImageScales.Location = new System.Drawing.Point(8, 112);
			grvImageScales.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			grvImageScales.Name = "grvImageScales";
			grvImageScales.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			grvImageScales.Size = new System.Drawing.Size(715, 118);
			grvImageScales.TabIndex = 5;
			// 
			// ImgMasterAddress
			// 
			ImgMasterAddress.FillWeight = 120F;
			ImgMasterAddress.HeaderText = "MasterAddress";
			ImgMasterAddress.MaxInputLength = 2;
			ImgMasterAddress.Name = "ImgMasterAddress";
			ImgMasterAddress.Width = 120;
			// 
			// ImgGroup
			// 
			ImgGroup.FillWeight = 70F;
			ImgGroup.HeaderText = "Group";
			ImgGroup.MaxInputLength = 2;
			ImgGroup.Name = "ImgGroup";
			ImgGroup.Width = 70;
			// 
			// ImgIpAddress
			// 
			dataGridViewCellStyle7.NullValue = null;
			ImgIpAddress.DefaultCellStyle = dataGridViewCellStyle7;
			ImgIpAddress.FillWeight = 140F;
			ImgIpAddress.HeaderText = "IpAddress";
			ImgIpAddress.MaxInputLength = 15;
			ImgIpAddress.Name = "ImgIpAddress";
			ImgIpAddress.Width = 140;
			// 
			// ImgReceptionPortRx
			// 
			ImgReceptionPortRx.FillWeight = 140F;
			ImgReceptionPortRx.HeaderText = "ReceptionPortRx";
			ImgReceptionPortRx.MaxInputLength = 5;
			ImgReceptionPortRx.Name = "ImgReceptionPortRx";
			ImgReceptionPortRx.Width = 140;
			// 
			// ImgModel
			// 
			ImgModel.HeaderText = "Model";
			ImgModel.Name = "ImgModel";
			ImgModel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			ImgModel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// ImgDisplaySize
			// 
			ImgDisplaySize.HeaderText = "Display Size";
			ImgDisplaySize.Name = "ImgDisplaySize";
			ImgDisplaySize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			// 
			// groupBox13
			// 
			groupBox13.Controls.Add(rdbConcatenate);
			groupBox13.Controls.Add(rdbReplace);
			groupBox13.Controls.Add(btnImagefileGenerator);
			groupBox13.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			groupBox13.Location = new System.Drawing.Point(12, 569);
			groupBox13.Name = "groupBox13";
			groupBox13.Size = new System.Drawing.Size(440, 113);
			groupBox13.TabIndex = 39;
			groupBox13.TabStop = false;
			groupBox13.Text = "Create Image register FILE";
			// 
			// rdbConcatenate
			// 
			rdbConcatenate.AutoSize = true;
			rdbConcatenate.Checked = true;
			rdbConcatenate.Location = new System.Drawing.Point(288, 59);
			rdbConcatenate.Name = "rdbConcatenate";
			rdbConcatenate.Size = new System.Drawing.Size(132, 23);
			rdbConcatenate.TabIndex = 4;
			rdbConcatenate.TabStop = true;
			rdbConcatenate.Text = "Concatenate File";
			rdbConcatenate.UseVisualStyleBackColor = true;
			// 
			// rdbReplace
			// 
			rdbReplace.AutoSize = true;
			rdbReplace.Location = new System.Drawing.Point(288, 31);
			rdbReplace.Name = "rdbReplace";
			rdbReplace.Size = new System.Drawing.Size(103, 23);
			rdbReplace.TabIndex = 3;
			rdbReplace.TabStop = true;
			rdbReplace.Text = "Replace File";
			rdbReplace.UseVisualStyleBackColor = true;
			// 
			// btnImagefileGenerator
			// 
			btnImagefileGenerator.BackColor = System.Drawing.Color.PowderBlue;
			btnImagefileGenerator.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			btnImagefileGenerator.Location = new System.Drawing.Point(28, 27);
			btnImagefileGenerator.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			btnImagefileGenerator.Name = "btnImagefileGenerator";
			btnImagefileGenerator.Size = new System.Drawing.Size(252, 58);
			btnImagefileGenerator.TabIndex = 0;
			btnImagefileGenerator.Text = "ImageFileGenerator";
			btnImagefileGenerator.UseVisualStyleBackColor = false;
			btnImagefileGenerator.Click += new System.EventHandler(btnImagefileGenerator_Click);
			// 
			// lblResult
			// 
			lblResult.AutoSize = true;
			lblResult.Font = new System.Drawing.Font("Comic Sans MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			lblResult.ForeColor = System.Drawing.Color.Blue;
			lblResult.Location = new System.Drawing.Point(785, 522);
			lblResult.Name = "lblResult";
			lblResult.Size = new System.Drawing.Size(0, 23);
			lblResult.TabIndex = 45;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(967, 757);
			this.Controls.Add(lblResult);
			this.Controls.Add(groupBox13);
			this.Controls.Add(groupBox6);
			this.Controls.Add(groupBox3);
			this.Controls.Add(panel2);
			this.Controls.Add(panel1);
			this.Controls.Add(groupBox2);
			this.Font = new System.Drawing.Font("Comic Sans MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DibalImage Demo C#";
			groupBox2.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(grvImageFolder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(grvImages)).EndInit();
			groupBox6.ResumeLayout(false);
			gImgGenerateScales.ResumeLayout(false);
			gImgGenerateScales.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(grvImageScales)).EndInit();
			groupBox13.ResumeLayout(false);
			groupBox13.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region MÉTODOS

		#region DataManagment
		private void DataLoad()
		{
            // The executable's file version, with spaces removed, goes into the window title.
            string releaseNumber = FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
            releaseNumber = releaseNumber.Replace(" ", "");
            this.Text = "DibalImageDemoC# v" + releaseNumber;

            // Replaces the designer text with a fixed SDK version string.
            lblVersion.Text = "ImageSDK v 1.0.0.2";

            // Reads the version of DibalImage.dll from the application folder; GetVersionInfo
            // throws if the file is missing. Commas become dots, so a version written as "1, 0, 0,
            // 3" shows as 1.0.0.3.
            string releaseNumberDll = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\DibalImage.dll").FileVersion;
            releaseNumberDll = releaseNumberDll.Replace(" ", "");
            releaseNumberDll = releaseNumberDll.Replace(',', '.');
            lblDibalImageVersion.Text = "DibalImage.dll v" + releaseNumberDll;

			//ImageScales
			grvImageScales.AutoGenerateColumns = false;
			// These columns get no type, so they store strings. An int written into them, as
			// GenerateImageScales does, is kept as its text, which lets it match the string values
			// in the combo lookup tables.
			ds.Tables.Add(new DataTable("ImageScales"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgMasterAddress"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgGroup"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgIpAddress"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgReceptionPortRx"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgModel"));
			ds.Tables["ImageScales"].Columns.Add(new DataColumn("ImgDisplaySize"));
			grvImageScales.DataSource = ds.Tables["ImageScales"];

			// Model
			ds.Tables.Add(new DataTable("ImageScalesModel"));
			ds.Tables["ImageScalesModel"].Columns.Add(new DataColumn("imgModelValue"));
			ds.Tables["ImageScalesModel"].Columns.Add(new DataColumn("imgModelType"));

			DataRow drM = ds.Tables["ImageScalesModel"].NewRow();
			drM[0]="0";
			drM[1]= MODEL500RANGE;
			ds.Tables["ImageScalesModel"].Rows.Add(drM);
			drM = ds.Tables["ImageScalesModel"].NewRow();
			drM[0]="1";
			drM[1] = MODELLSERIES;
			ds.Tables["ImageScalesModel"].Rows.Add(drM);
			// DataColumn.ToString gives the column name here, so the combo stores imgModelValue
			// ("0" or "1") in the cell and shows imgModelType.
			ImgModel.ValueMember = ds.Tables["ImageScalesModel"].Columns["imgModelValue"].ToString();
			ImgModel.DisplayMember = ds.Tables["ImageScalesModel"].Columns["imgModelType"].ToString();

			ImgModel.DataSource=ds.Tables["ImageScalesModel"];
			ImgMasterAddress.DataPropertyName="ImgMasterAddress";
			ImgGroup.DataPropertyName="ImgGroup";
			ImgIpAddress.DataPropertyName="ImgIpAddress";
			ImgReceptionPortRx.DataPropertyName="ImgReceptionPortRx";
			ImgModel.DataPropertyName="ImgModel";
			grvImageScales.DataSource = ds.Tables["ImageScales"];

			// DisplaySize
			ds.Tables.Add(new DataTable("ImageScalesDisplaySize"));
			ds.Tables["ImageScalesDisplaySize"].Columns.Add(new DataColumn("imgDisplaySizeValue"));
			ds.Tables["ImageScalesDisplaySize"].Columns.Add(new DataColumn("imgDisplaySizeType"));

			// Display size values 0, 1 and 2 are the numbers both action buttons read back from
			// ImgDisplaySize to group the scales.
			DataRow drM1 = ds.Tables["ImageScalesDisplaySize"].NewRow();
			drM1[0]="0";
			drM1[1]="7 Inches";
			ds.Tables["ImageScalesDisplaySize"].Rows.Add(drM1);
			drM1 = ds.Tables["ImageScalesDisplaySize"].NewRow();
			drM1[0]="1";
			drM1[1] = "12 Inches";
			ds.Tables["ImageScalesDisplaySize"].Rows.Add(drM1);
			drM1 = ds.Tables["ImageScalesDisplaySize"].NewRow();
			drM1[0]="2";
			drM1[1] = "15 Inches";
			ds.Tables["ImageScalesDisplaySize"].Rows.Add(drM1);

			ImgDisplaySize.ValueMember = ds.Tables["ImageScalesDisplaySize"].Columns["imgDisplaySizeValue"].ToString();
			ImgDisplaySize.DisplayMember = ds.Tables["ImageScalesDisplaySize"].Columns["imgDisplaySizeType"].ToString();

			ImgDisplaySize.DataSource=ds.Tables["ImageScalesDisplaySize"];
			ImgMasterAddress.DataPropertyName="ImgMasterAddress";
			ImgGroup.DataPropertyName="ImgGroup";
			ImgIpAddress.DataPropertyName="ImgIpAddress";
			ImgReceptionPortRx.DataPropertyName="ImgReceptionPortRx";
			ImgModel.DataPropertyName="ImgModel";
			ImgDisplaySize.DataPropertyName="ImgDisplaySize";
			grvImageScales.DataSource = ds.Tables["ImageScales"];

			//Images
			grvImages.AutoGenerateColumns=false;
			ds.Tables.Add(new DataTable("Images"));
			ds.Tables["Images"].Columns.Add(new DataColumn("ImgPath"));
			ds.Tables["Images"].Columns.Add(new DataColumn("ImgId"));
			ds.Tables["Images"].Columns.Add(new DataColumn("ImgType"));

			ds.Tables.Add(new DataTable("ImageType"));
			ds.Tables["ImageType"].Columns.Add(new DataColumn("typeValue"));
			ds.Tables["ImageType"].Columns.Add(new DataColumn("typeType"));

			// Type values are not in display order: 1 is PUBLICITY, 2 ARTICLE/ORDER and 0
			// ARTICLE/PLU. GetImages maps these numbers, not the labels, to the type and assignPlu
			// passed to the library.
			DataRow drt1 = ds.Tables["ImageType"].NewRow();
			drt1[0]="1";
			drt1[1]="PUBLICITY";
			ds.Tables["ImageType"].Rows.Add(drt1);
			drt1 = ds.Tables["ImageType"].NewRow();
			drt1[0]="2";
			drt1[1] = "ARTICLE/ORDER";
			ds.Tables["ImageType"].Rows.Add(drt1);
			drt1 = ds.Tables["ImageType"].NewRow();
			drt1[0]="0";
			drt1[1] = "ARTICLE/PLU";
			ds.Tables["ImageType"].Rows.Add(drt1);

			ImgType.ValueMember = ds.Tables["ImageType"].Columns["typeValue"].ToString();
			ImgType.DisplayMember = ds.Tables["ImageType"].Columns["typeType"].ToString();

			ImgType.DataSource=ds.Tables["ImageType"];
			
			ImgPath.DataPropertyName="ImgPath";
			ImgId.DataPropertyName="ImgId";
			ImgType.DataPropertyName="ImgType";
			grvImages.DataSource = ds.Tables["Images"];

			// The image grid does not let the user add rows, so this single empty row is the only
			// image row that can be filled in.
			DataRow drp = ds.Tables["Images"].NewRow();
			ds.Tables["Images"].Rows.Add(drp);
			grvImages.DataSource = ds.Tables["Images"];
			//ImageFolder
			ds.Tables.Add(new DataTable("ImageFolder"));
			ds.Tables["ImageFolder"].Columns.Add(new DataColumn("ImgPathFolder"));
			ds.Tables["ImageFolder"].Columns.Add(new DataColumn("ImgTypeFolder"));

			ds.Tables.Add(new DataTable("ImageTypeFolder"));
			ds.Tables["ImageTypeFolder"].Columns.Add(new DataColumn("typeValue"));
			ds.Tables["ImageTypeFolder"].Columns.Add(new DataColumn("typeType"));

			DataRow drtf1 = ds.Tables["ImageTypeFolder"].NewRow();
			drtf1[0]="1";
			drtf1[1]="PUBLICITY";
			ds.Tables["ImageTypeFolder"].Rows.Add(drtf1);
			drtf1 = ds.Tables["ImageTypeFolder"].NewRow();
			drtf1[0]="2";
			drtf1[1] = "ARTICLE/ORDER";
			ds.Tables["ImageTypeFolder"].Rows.Add(drtf1);
			drtf1 = ds.Tables["ImageTypeFolder"].NewRow();
			drtf1[0]="0";
			drtf1[1] = "ARTICLE/PLU";
			ds.Tables["ImageTypeFolder"].Rows.Add(drtf1);

			ImgTypeFolder.ValueMember = ds.Tables["ImageTypeFolder"].Columns["typeValue"].ToString();
			ImgTypeFolder.DisplayMember = ds.Tables["ImageTypeFolder"].Columns["typeType"].ToString();

			ImgTypeFolder.DataSource=ds.Tables["ImageTypeFolder"];
			
			ImgPathFolder.DataPropertyName="ImgPathFolder";
			ImgTypeFolder.DataPropertyName="ImgTypeFolder";

			// The folder grid likewise gets one empty row to edit.
			DataRow drpf = ds.Tables["ImageFolder"].NewRow();
			ds.Tables["ImageFolder"].Rows.Add(drpf);
			grvImageFolder.DataSource=ds.Tables["ImageFolder"];
			
			// Setting the boxes in this order runs both branches of both handlers, so every
			// dependent control gets an explicit Enabled state. Trace: file on clears folder,
			// which is already off, so nothing more runs. Folder on turns file off, which disables
			// grvImages and groupBox13. Folder off disables grvImageFolder and turns file back on,
			// which re-enables grvImages and groupBox13. The form ends in file mode.
			chkImageFile.Checked=true;
			chkImageFolder.Checked=true;
			chkImageFolder.Checked=false;

			// Path columns are left-aligned in both cells and headers, overriding the centred
			// header style the designer set.
			grvImages.Columns["ImgPath"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			grvImageFolder.Columns["ImgPathFolder"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			grvImages.Columns["ImgPath"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			grvImageFolder.Columns["ImgPathFolder"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

			// Starts with nothing selected; the SelectionChanged handlers keep it that way
			// afterwards.
			grvImageFolder.ClearSelection();
			grvImages.ClearSelection();

		}

		#endregion


		private void GenerateImageScales()
		{
			try
			{
				int iNumber=0;
				string sIpAddress="192.168.1.";
				int iRxPort=3000;

				ds.Tables["ImageScales"].Rows.Clear();

				int.TryParse(txtImgNScales.Text,out iNumber);
			
				// BeginLoadData suspends notifications, index upkeep and constraints while the
				// rows go in, and EndLoadData restores them.
				ds.Tables["ImageScales"].BeginLoadData();
				for(int i=1;i<=iNumber;i++)
				{
					DataRow dr = ds.Tables["ImageScales"].NewRow();
					dr["ImgMasterAddress"]=Convert.ToString(i*2-2);
					dr["ImgIpAddress"]=sIpAddress + i;
					dr["ImgReceptionPortRx"]=Convert.ToString(iRxPort);
					dr["ImgModel"]=0;//Dibal500
					dr["ImgGroup"]="0";
					dr["ImgDisplaySize"]=0;//Display7Inches
					ds.Tables["ImageScales"].Rows.Add(dr);
				}
				ds.Tables["ImageScales"].EndLoadData();
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Builds one DibalScale per row of dtScales, in row order, and
		/// btnImageRegisterGenerator_Click relies on that order to pair each row with its scale. An
		/// empty table gives an empty array. The transmit port is always 3001, and the reserved and
		/// user data strings are always empty.
		/// </summary>
		private DibalScale[] GetScales(DataTable dtScales)
		{
			DibalScale dsScale;

			DibalScale[] scaleArray;

			ArrayList alScales;

			int iMaster;
			string sIp;
			int iRx;
			int iTx;
			string sModel;
			string sReserved;
			string sReserved2;
			int iGroup;
			string sUserData;

			try
			{
				scaleArray = new DibalScale[dtScales.Rows.Count];
				alScales = new ArrayList();

				iMaster=0;
				sIp=string.Empty;
				iTx=3001;
				iRx=3000;
				sModel=MODEL500RANGE;
				sReserved=string.Empty;
				sReserved2=string.Empty;
				iGroup=0;
				sUserData=string.Empty;

				foreach(DataRow dr in dtScales.Rows)
				{
					// int.TryParse writes 0 on failure, so an empty or non-numeric master address,
					// group or port becomes 0 instead of keeping the defaults set above.
					int.TryParse(Convert.ToString(dr["ImgMasterAddress"]),out iMaster);
					int.TryParse(Convert.ToString(dr["ImgGroup"]),out iGroup);
					// sIp and sModel are not reset for each row. An empty IP or model cell keeps
					// the previous row's value, or an empty IP and 500RANGE on the first row.
					if(!string.IsNullOrEmpty(Convert.ToString(dr["ImgIpAddress"])))
					{
						sIp = Convert.ToString(dr["ImgIpAddress"]); 
					}
					int.TryParse(Convert.ToString(dr["ImgReceptionPortRx"]),out iRx);
					if(!string.IsNullOrEmpty(Convert.ToString(dr["ImgModel"])))
					{
						if(Convert.ToString(dr["ImgModel"]) == "0")
						{
							sModel = MODEL500RANGE;
						}
						else
						{
							sModel = MODELLSERIES;
						}
					}
					dsScale = new DibalScale(iMaster,sIp,iTx,iRx,sModel,sReserved,sReserved2,iGroup,sUserData);
					alScales.Add(dsScale);
					// The array is rebuilt from the list after each row, so on return it holds
					// exactly one entry per row.
					scaleArray = (DibalScale[])alScales.ToArray(typeof(DibalScale));
				}
				return scaleArray;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Turns the filled-in image rows into DibalImageStruct values. It reads Images in file
		/// mode and ImageFolder otherwise, as chosen by chkImageFile. Rows with any required cell
		/// empty are skipped, and in folder mode the id is always 0.
		/// </summary>
		private DibalImageStruct[] GetImages()
		{
			DibalImageStruct di;
			DibalImageStruct[] diArray;

			ArrayList alDibalImageStruct;

			int iType;
			int iAssignPlu;
			try{
				alDibalImageStruct = new ArrayList();
				iType=0;
				iAssignPlu=0;
				if(chkImageFile.Checked)
				{
					// If no row qualifies, this array, sized to the row count and left unfilled,
					// is what gets returned. The send and file loops skip entries whose path is null.
					diArray = new DibalImageStruct[ds.Tables["Images"].Rows.Count];
					foreach(DataRow dr in ds.Tables["Images"].Rows)
					{
						// Convert.ToInt32 below throws on an ImgId that is not a number, and the
						// exception goes back to the caller.
						if(	!string.IsNullOrEmpty(Convert.ToString(dr["ImgPath"])) &&
							!string.IsNullOrEmpty(Convert.ToString(dr["ImgId"])) &&
							!string.IsNullOrEmpty(Convert.ToString(dr["ImgType"]))
							)
						{
							// Maps the combo value to library arguments. 0 (ARTICLE/PLU) gives
							// type 2 with assignPlu 1, 2 (ARTICLE/ORDER) gives type 2 with
							// assignPlu 0, and anything else, which is 1 (PUBLICITY), gives type 1
							// with assignPlu 0.
							if(Convert.ToInt32(dr["ImgType"])==0)
							{
								iType = 2;
								iAssignPlu=1;
							} 
							else if(Convert.ToInt32(dr["ImgType"])==2)
							{
								iType =2;
								iAssignPlu = 0;
							}
							else
							{
								iType = 1;
								iAssignPlu=0;
							
							}

							di = new DibalImageStruct(	
								Convert.ToString(dr["ImgPath"]),
								iType,
								Convert.ToInt32(dr["ImgId"]),
								iAssignPlu);
							alDibalImageStruct.Add(di);
							diArray = (DibalImageStruct[])alDibalImageStruct.ToArray(typeof(DibalImageStruct));
						}
					}
				}
				else
				{
					diArray = new DibalImageStruct[ds.Tables["ImageFolder"].Rows.Count];
					foreach(DataRow dr in ds.Tables["ImageFolder"].Rows)
					{
						if(	!string.IsNullOrEmpty(Convert.ToString(dr["ImgPathFolder"])) &&
							!string.IsNullOrEmpty(Convert.ToString(dr["ImgTypeFolder"]))
							)
						{
							// Same mapping as in file mode, read from the folder type column.
							if(Convert.ToInt32(dr["ImgTypeFolder"])==0)
							{
								iType = 2;
								iAssignPlu=1;
							} 
							else if(Convert.ToInt32(dr["ImgTypeFolder"])==2)
							{
								iType =2;
								iAssignPlu = 0;
							}
							else
							{
								iType = 1;
								iAssignPlu=0;
							}

							di = new DibalImageStruct(	
								Convert.ToString(dr["ImgPathFolder"]),
								iType,
								0,
								iAssignPlu);
							alDibalImageStruct.Add(di);
							diArray = (DibalImageStruct[])alDibalImageStruct.ToArray(typeof(DibalImageStruct));
						}
					}
				}
				return diArray;
			}catch(Exception ex)
			{
				throw(ex);
			}
		}
		#endregion

		#region Form Events

		/// <summary>
		/// Keeps the two checkboxes opposite, so turning one on clears the other and the reverse.
		/// Setting Checked to the value it already has raises no CheckedChanged event, so the
		/// handlers stop after one bounce. The register-file group is enabled only while file mode
		/// is on.
		/// </summary>
		private void chkImageFile_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkImageFile.Checked)
			{
				label3.Enabled=true;
				chkImageFolder.Checked=false;
				grvImages.Enabled=true;
				groupBox13.Enabled=true;
			}
			else
			{
				label3.Enabled=false;
				grvImages.Enabled=false;
				chkImageFolder.Checked=true;
				groupBox13.Enabled=false;
			}
		}

		/// <summary>
		/// Mirror of chkImageFile_CheckedChanged. Turning folder mode on disables the register-file
		/// group, so ImageFileGenerator can only be clicked in file mode.
		/// </summary>
		private void chkImageFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkImageFolder.Checked)
			{
				label4.Enabled=true;
				chkImageFile.Checked=false;
				grvImageFolder.Enabled=true;
				groupBox13.Enabled=false;
			}
			else
			{
				label4.Enabled=false;
				grvImageFolder.Enabled=false;
				chkImageFile.Checked=true;
				groupBox13.Enabled=true;
			}
		}


		#endregion

		#region ImageContrEvents

		private void btnImgGenerateScales_Click(object sender, System.EventArgs e)
		{
			GenerateImageScales();			
		}

		/// <summary>
		/// Clears all scale rows and leaves the lookup tables and image rows as they are.
		/// </summary>
		private void btnImgDeleteScales_Click(object sender, System.EventArgs e)
		{
			ds.Tables["ImageScales"].Rows.Clear();
		}

		/// <summary>
		/// Pressing Enter in the count box regenerates the scale list, the same as the Generate
		/// button.
		/// </summary>
		private void txtImgNScales_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode==Keys.Return)
				GenerateImageScales();
		}

		/// <summary>
		/// Writes the image register file to the name chosen in a save dialog, with one library
		/// call per scale for each image that has a path. It runs only when both ImageScales and
		/// Images have rows, and it reads each scale's display size from that scale's row. Both
		/// action buttons are disabled while it runs, then re-enabled, including before an
		/// exception is rethrown.
		/// </summary>
		private void btnImagefileGenerator_Click(object sender, System.EventArgs e)
		{
			try
			{
				DibalImageStruct[] dsa;
				int iAppend=0;
				int iDisplaySize;

				SaveFileDialog saveFileDialog = new SaveFileDialog();

				if(ds.Tables["ImageScales"].Rows.Count >0 && ds.Tables["Images"].Rows.Count>0)
				{
					// Concatenate appends (iAppend 1) and skips the overwrite prompt. Replace
					// asks before overwriting, and its first call (iAppend 0) starts the file anew.
					if(rdbConcatenate.Checked)
					{
						saveFileDialog.OverwritePrompt=false;
						iAppend=1;
					}
					else
					{
						saveFileDialog.OverwritePrompt=true;
						if(ds.Tables["ImageScales"].Rows.Count >1)
						{
							iAppend=0;
						}
					}
					btnImageRegisterGenerator.Enabled=false;
					btnImagefileGenerator.Enabled=false;
					if(iAppend==1)
					{
						rdbReplace.Checked=false;
					}
					else
					{
						rdbReplace.Checked=true;
					}
				
					saveFileDialog.AddExtension = true;
					saveFileDialog.DefaultExt = "txt";
					saveFileDialog.InitialDirectory = "C:\\";
					saveFileDialog.RestoreDirectory = true;
					saveFileDialog.Title = "Save Document as";
					saveFileDialog.Filter = "txt files (*.txt)|*.txt";
					saveFileDialog.CheckPathExists = true;
									
					//Show the Dialog and if the user clicks OK the image file is generated for every scale
					if(saveFileDialog.ShowDialog()==DialogResult.OK)
					{
						// Images are gathered only after the user confirms a file name, so
						// cancelling the dialog writes nothing.
						dsa = GetImages();
						
						foreach(DataRow dr in ds.Tables["ImageScales"].Rows)
						{
							// An empty display size reads as 0, 7 Inches.
							int.TryParse(Convert.ToString(dr["ImgDisplaySize"]),out iDisplaySize);
							foreach(DibalImageStruct dsi in dsa)
							{
								//Generate the ImageFile for a especific Scale on Master Bus
								if(dsi.path!=null)
									DibalImage.ImagePalletized.ImageFileGeneratorBytes(
										Convert.ToInt32(dr["ImgMasterAddress"]),
										dsi.type,
										dsi.id,
										dsi.path,
										saveFileDialog.FileName,
										iAppend,
										dsi.assignPlu,
										iDisplaySize);
								// iAppend turns 1 after the first image, even when that entry was
								// skipped for a null path, so in Replace mode only the first call
								// starts the file anew. Example: 2 scales and 3 images give 6
								// calls, the first with iAppend 0 and the other five with 1.
								iAppend=1;
							}
						}
					}
					
					btnImagefileGenerator.Enabled=true;
					btnImageRegisterGenerator.Enabled=true;
				}
				saveFileDialog.Dispose();
			}
			catch(Exception ex)
			{
				btnImagefileGenerator.Enabled=true;
				btnImageRegisterGenerator.Enabled=true;
				throw(ex);
			}
		}

		/// <summary>
		/// Sends the images to the scales through the library and groups the scales by display
		/// size, so each group gets its own calls. A group of one uses the single-scale functions,
		/// and a larger group uses the multi-scale functions with the whole array and its length.
		/// Folder mode sends each path with no id through the MultiImages functions, while file
		/// mode also passes each image's id. The result of every send is appended to sRet and shown
		/// at the end.
		/// </summary>
		private void btnImageRegisterGenerator_Click(object sender, System.EventArgs e)
		{
			try
			{
				#region DataTableDeclaration
				DataTable dtScales = ds.Tables["ImageScales"];

				DibalScale[] dsScales;
				DibalImageStruct[] dsi;

				ArrayList alScales7Inches=new ArrayList();
				ArrayList alScales12Inches=new ArrayList();
				ArrayList alScales15Inches=new ArrayList();
				string sRet=string.Empty;
				int index=0; 
				int iDisplaySize;
				#endregion

				// Both buttons stay disabled for the whole send and are re-enabled on success or
				// before the exception is rethrown.
				btnImagefileGenerator.Enabled=false;
				btnImageRegisterGenerator.Enabled=false;
	
				//Get DibalScale[] with all the elements in the DataGridView
				dsScales = GetScales(dtScales);

				//Get DibalImage[] with all the elements in the DataGridView
				dsi = GetImages();
				//Grouping of the scales by display size
				foreach(DataRow dr in dtScales.Rows)
				{
					// An empty display size reads as 0, 7 Inches.
					int.TryParse(Convert.ToString(dr["ImgDisplaySize"]),out iDisplaySize);
					// index walks dsScales in step with the rows. GetScales built one entry per
					// row in the same order, so dsScales[index] is this row's scale, and the combo
					// limits the size to 0, 1 or 2. Example: sizes 0, 1, 0 put rows 1 and 3 in the
					// 7-inch group and row 2 in the 12-inch group.
					if(iDisplaySize==0)
					{
						alScales7Inches.Add(dsScales[index]);
						index++;
					}
					else if(iDisplaySize==1)
					{
						alScales12Inches.Add(dsScales[index]);
						index++;
					}
					else if(iDisplaySize==2)
					{
						alScales15Inches.Add(dsScales[index]);
						index++;
					}
				}

				DibalScale[] dsMaster;
				//Send images to the 7 inches display scales
				if(alScales7Inches.Count > 0)
				{
					dsMaster = (DibalScale[])alScales7Inches.ToArray(typeof(DibalScale));
					// A group of one goes through the single-scale calls with dsMaster[0]; larger
					// groups pass the array and its length.
					if(dsMaster.Length == 1)
					{
						foreach(DibalImageStruct image in dsi)
						{
							// chkImageFolder is checked for every image. GetImages already chose
							// its source table by the same mode, so the struct fields match the
							// call made here.
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoSingleScale(
										dsMaster[0],
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoSingleScale(
										dsMaster[0],
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
					else
					{
						foreach(DibalImageStruct image in dsi)
						{
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
				}
				//Send images to the 12 inches display scales
				if(alScales12Inches.Count > 0)
				{
					// The 12-inch group is handled the same way as the 7-inch group.
					dsMaster = (DibalScale[])alScales12Inches.ToArray(typeof(DibalScale));
					if(dsMaster.Length == 1)
					{
						foreach(DibalImageStruct image in dsi)
						{
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoSingleScale(
										dsMaster[0],
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoSingleScale(
										dsMaster[0],
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
					else
					{
						foreach(DibalImageStruct image in dsi)
						{
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
				}
				//Send images to the 15 inches display scales
				if(alScales15Inches.Count > 0)
				{
					// The 15-inch group is handled the same way as the 7-inch group.
					dsMaster = (DibalScale[])alScales15Inches.ToArray(typeof(DibalScale));
					if(dsMaster.Length == 1)
					{
						foreach(DibalImageStruct image in dsi)
						{
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoSingleScale(
										dsMaster[0],
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoSingleScale(
										dsMaster[0],
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
					else
					{
						foreach(DibalImageStruct image in dsi)
						{
							if(chkImageFolder.Checked)
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendMultiImagestoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
							else
							{
								if(image.path!=null)
									sRet+=DibalImage.ImagePalletized.SendImagetoMultiScales(
										dsMaster,
										dsMaster.Length,
										image.type,
										image.id,
										image.path,
										image.assignPlu,
										0,
										1,
										2
										);
							}
						}
					}
				}
				btnImageRegisterGenerator.Enabled=true;
				btnImagefileGenerator.Enabled=true;
				// sRet gathers every send's result. It stays empty if nothing was sent.
				MessageBox.Show(sRet);
			}
			catch(Exception ex)
			{
				btnImageRegisterGenerator.Enabled=true;
				btnImagefileGenerator.Enabled=true;
				throw(ex);
			}
		}

		/// <summary>
		/// Clears a selection as soon as one appears, so image rows are never shown as selected.
		/// </summary>
		private void grvImages_SelectionChanged(object sender, System.EventArgs e)
		{
			grvImages.ClearSelection();
		}

		/// <summary>
		/// Same for the folder grid.
		/// </summary>
		private void grvImageFolder_SelectionChanged(object sender, System.EventArgs e)
		{
			grvImageFolder.ClearSelection();
		}
		#endregion

		/// <summary>
		/// Wired to the version label's Click event and does nothing.
		/// </summary>
		private void lblDibalImageVersion_Click(object sender, EventArgs e)
		{

		}

        /// <summary>
        /// Wired to the Images group's Enter event and does nothing.
        /// </summary>
        private void groupBox3_Enter(object sender, EventArgs e)
        {

        }
    }
}
