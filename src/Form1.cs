/*
 * Builds and edits a square grayscale screen image held in a cMask object and shows it in a
 * picture box. A hidden check box, chkUpdated, acts as a dirty flag: every settings handler sets
 * it, and Repaint clears it after calling the mask's drawing methods in a fixed order. Repaint
 * runs from the draw button, on any tab change, and after a resize, but only draws when the flag
 * is set. Files open either as number grids (.csv/.txt) or as images turned gray through the green
 * channel, and save through a shared cFileFilter whose remembered extension picks the output
 * format.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace smask
{
	/// <summary>
	/// Form1 の概要の説明です。
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.CheckBox chk設定有効;
		private System.Windows.Forms.TextBox txt有効径;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txt副鏡径;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblLoadingNow;
		private System.Windows.Forms.Button buttOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttExit;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Created in Form1_Load; every handler that touches mask relies on Load having run first.
		/// </summary>
		private cMask mask;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.RadioButton rdo3arms;
		private System.Windows.Forms.RadioButton rdoL2arms;
		private System.Windows.Forms.RadioButton rdo1arm;
		private System.Windows.Forms.RadioButton rdoNone;
		private System.Windows.Forms.TextBox txtArmWidth;
		private System.Windows.Forms.RadioButton rdoCross;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rdoCos;
		private System.Windows.Forms.RadioButton rdoNoFunc;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rdoStretchView;
		private System.Windows.Forms.RadioButton rdoNormalView;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtマスクサイズ;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lblLoadingPersent;
		private System.Windows.Forms.RadioButton rdoHalf;
		private System.Windows.Forms.Panel pnlHalf;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtAdsR1;
		private System.Windows.Forms.TextBox txtAdsR2;
		private System.Windows.Forms.TextBox txtAdsR3;
		private System.Windows.Forms.TextBox txtAdsT1;
		private System.Windows.Forms.TextBox txtAdsT2;
		private System.Windows.Forms.TextBox txtAdsT3;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.MainMenu mainMenu2;
		private System.Windows.Forms.RadioButton rdoJ1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton rdoLayerAdd;
		private System.Windows.Forms.RadioButton rdoLayerMul;
		private System.Windows.Forms.RadioButton rdoLayerNo;
		private System.Windows.Forms.Panel pnlJ1;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.NumericUpDown nudJ1;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox chkUpdated;
		private System.Windows.Forms.RadioButton rdoHaku;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtHakuLen;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared by the open and save dialogs, so the extension of the last chosen file decides
		/// which filter each next dialog lists first.
		/// </summary>
		private cFileFilter fileFilter = new cFileFilter();

		public Form1()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Turns off automatic scaling so the fixed pixel positions set above stay as given.
			AutoScaleMode = AutoScaleMode.None;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lblLoadingPersent = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdoNormalView = new System.Windows.Forms.RadioButton();
			this.rdoStretchView = new System.Windows.Forms.RadioButton();
			this.lblLoadingNow = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtマスクサイズ = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.chkUpdated = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label21 = new System.Windows.Forms.Label();
			this.txtHakuLen = new System.Windows.Forms.TextBox();
			this.pnlJ1 = new System.Windows.Forms.Panel();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.nudJ1 = new System.Windows.Forms.NumericUpDown();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.rdoLayerNo = new System.Windows.Forms.RadioButton();
			this.rdoLayerMul = new System.Windows.Forms.RadioButton();
			this.rdoLayerAdd = new System.Windows.Forms.RadioButton();
			this.pnlHalf = new System.Windows.Forms.Panel();
			this.txtAdsT3 = new System.Windows.Forms.TextBox();
			this.txtAdsT2 = new System.Windows.Forms.TextBox();
			this.txtAdsT1 = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.txtAdsR3 = new System.Windows.Forms.TextBox();
			this.txtAdsR2 = new System.Windows.Forms.TextBox();
			this.txtAdsR1 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.rdoHalf = new System.Windows.Forms.RadioButton();
			this.rdoJ1 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.rdoCos = new System.Windows.Forms.RadioButton();
			this.rdoNoFunc = new System.Windows.Forms.RadioButton();
			this.txtArmWidth = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rdoHaku = new System.Windows.Forms.RadioButton();
			this.rdoCross = new System.Windows.Forms.RadioButton();
			this.rdoNone = new System.Windows.Forms.RadioButton();
			this.rdo3arms = new System.Windows.Forms.RadioButton();
			this.rdoL2arms = new System.Windows.Forms.RadioButton();
			this.rdo1arm = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txt副鏡径 = new System.Windows.Forms.TextBox();
			this.txt有効径 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chk設定有効 = new System.Windows.Forms.CheckBox();
			this.buttOK = new System.Windows.Forms.Button();
			this.buttExit = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.label5 = new System.Windows.Forms.Label();
			this.mainMenu2 = new System.Windows.Forms.MainMenu();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlJ1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudJ1)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.pnlHalf.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(261, 269);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(412, 307);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lblLoadingPersent);
			this.tabPage1.Controls.Add(this.groupBox3);
			this.tabPage1.Controls.Add(this.lblLoadingNow);
			this.tabPage1.Controls.Add(this.pictureBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(404, 282);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "画像(レイヤー0)";
			// 
			// lblLoadingPersent
			// 
			this.lblLoadingPersent.Location = new System.Drawing.Point(52, 40);
			this.lblLoadingPersent.Name = "lblLoadingPersent";
			this.lblLoadingPersent.Size = new System.Drawing.Size(60, 12);
			this.lblLoadingPersent.TabIndex = 9;
			this.lblLoadingPersent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblLoadingPersent.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.groupBox3.Controls.Add(this.rdoNormalView);
			this.groupBox3.Controls.Add(this.rdoStretchView);
			this.groupBox3.Location = new System.Drawing.Point(300, 220);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(92, 56);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "表示";
			// 
			// rdoNormalView
			// 
			this.rdoNormalView.Checked = true;
			this.rdoNormalView.Location = new System.Drawing.Point(4, 32);
			this.rdoNormalView.Name = "rdoNormalView";
			this.rdoNormalView.Size = new System.Drawing.Size(80, 16);
			this.rdoNormalView.TabIndex = 1;
			this.rdoNormalView.TabStop = true;
			this.rdoNormalView.Text = "原寸大";
			this.rdoNormalView.CheckedChanged += new System.EventHandler(this.rdoNormalView_CheckedChanged);
			// 
			// rdoStretchView
			// 
			this.rdoStretchView.Location = new System.Drawing.Point(4, 16);
			this.rdoStretchView.Name = "rdoStretchView";
			this.rdoStretchView.Size = new System.Drawing.Size(80, 16);
			this.rdoStretchView.TabIndex = 0;
			this.rdoStretchView.Text = "拡大/縮小";
			this.rdoStretchView.CheckedChanged += new System.EventHandler(this.rdoStretchView_CheckedChanged);
			// 
			// lblLoadingNow
			// 
			this.lblLoadingNow.BackColor = System.Drawing.SystemColors.Control;
			this.lblLoadingNow.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.lblLoadingNow.Location = new System.Drawing.Point(24, 16);
			this.lblLoadingNow.Name = "lblLoadingNow";
			this.lblLoadingNow.Size = new System.Drawing.Size(96, 16);
			this.lblLoadingNow.TabIndex = 7;
			this.lblLoadingNow.Text = "読み込み中...";
			this.lblLoadingNow.Visible = false;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.button1);
			this.tabPage3.Controls.Add(this.button5);
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.txtマスクサイズ);
			this.tabPage3.Controls.Add(this.label3);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(404, 282);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "画像サイズ";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(192, 40);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(88, 20);
			this.button1.TabIndex = 16;
			this.button1.Text = "サイズ変更";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(192, 16);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(88, 20);
			this.button5.TabIndex = 15;
			this.button5.Text = "画像のクリア";
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 13;
			this.label1.Text = "画像サイズ";
			// 
			// txtマスクサイズ
			// 
			this.txtマスクサイズ.AcceptsReturn = true;
			this.txtマスクサイズ.Location = new System.Drawing.Point(80, 16);
			this.txtマスクサイズ.MaxLength = 4;
			this.txtマスクサイズ.Name = "txtマスクサイズ";
			this.txtマスクサイズ.Size = new System.Drawing.Size(40, 19);
			this.txtマスクサイズ.TabIndex = 12;
			this.txtマスクサイズ.Text = "128";
			this.txtマスクサイズ.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(124, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "pixel四方";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.chkUpdated);
			this.tabPage2.Controls.Add(this.panel1);
			this.tabPage2.Controls.Add(this.chk設定有効);
			this.tabPage2.Controls.Add(this.buttOK);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(404, 282);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "開口部形状(レイヤー1)";
			// 
			// chkUpdated
			// 
			this.chkUpdated.Anchor = (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom);
			this.chkUpdated.Location = new System.Drawing.Point(8, 252);
			this.chkUpdated.Name = "chkUpdated";
			this.chkUpdated.Size = new System.Drawing.Size(52, 24);
			this.chkUpdated.TabIndex = 12;
			this.chkUpdated.Text = "更新";
			this.chkUpdated.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.label21);
			this.panel1.Controls.Add(this.txtHakuLen);
			this.panel1.Controls.Add(this.pnlJ1);
			this.panel1.Controls.Add(this.groupBox4);
			this.panel1.Controls.Add(this.pnlHalf);
			this.panel1.Controls.Add(this.groupBox2);
			this.panel1.Controls.Add(this.txtArmWidth);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.txt副鏡径);
			this.panel1.Controls.Add(this.txt有効径);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Location = new System.Drawing.Point(8, 28);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 220);
			this.panel1.TabIndex = 10;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 192);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(76, 16);
			this.label21.TabIndex = 20;
			this.label21.Text = "錫箔の突出量";
			// 
			// txtHakuLen
			// 
			this.txtHakuLen.AcceptsReturn = true;
			this.txtHakuLen.Enabled = false;
			this.txtHakuLen.Location = new System.Drawing.Point(92, 188);
			this.txtHakuLen.MaxLength = 2;
			this.txtHakuLen.Name = "txtHakuLen";
			this.txtHakuLen.Size = new System.Drawing.Size(28, 19);
			this.txtHakuLen.TabIndex = 19;
			this.txtHakuLen.Text = "1";
			this.txtHakuLen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtHakuLen.TextChanged += new System.EventHandler(this.txtHakuLen_TextChanged);
			// 
			// pnlJ1
			// 
			this.pnlJ1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlJ1.Controls.Add(this.label20);
			this.pnlJ1.Controls.Add(this.label19);
			this.pnlJ1.Controls.Add(this.nudJ1);
			this.pnlJ1.Location = new System.Drawing.Point(248, 80);
			this.pnlJ1.Name = "pnlJ1";
			this.pnlJ1.Size = new System.Drawing.Size(132, 56);
			this.pnlJ1.TabIndex = 18;
			this.pnlJ1.Visible = false;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(40, 32);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(76, 16);
			this.label20.TabIndex = 2;
			this.label20.Text = "低 5～50 高";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 8);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(52, 20);
			this.label19.TabIndex = 1;
			this.label19.Text = "集中度";
			// 
			// nudJ1
			// 
			this.nudJ1.Location = new System.Drawing.Point(72, 4);
			this.nudJ1.Maximum = new System.Decimal(new int[] {
																  50,
																  0,
																  0,
																  0});
			this.nudJ1.Minimum = new System.Decimal(new int[] {
																  5,
																  0,
																  0,
																  0});
			this.nudJ1.Name = "nudJ1";
			this.nudJ1.Size = new System.Drawing.Size(48, 19);
			this.nudJ1.TabIndex = 0;
			this.nudJ1.Value = new System.Decimal(new int[] {
																30,
																0,
																0,
																0});
			this.nudJ1.ValueChanged += new System.EventHandler(this.nudJ1_ValueChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.rdoLayerNo);
			this.groupBox4.Controls.Add(this.rdoLayerMul);
			this.groupBox4.Controls.Add(this.rdoLayerAdd);
			this.groupBox4.Location = new System.Drawing.Point(248, 8);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(132, 68);
			this.groupBox4.TabIndex = 17;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "レイヤー";
			// 
			// rdoLayerNo
			// 
			this.rdoLayerNo.Location = new System.Drawing.Point(8, 48);
			this.rdoLayerNo.Name = "rdoLayerNo";
			this.rdoLayerNo.Size = new System.Drawing.Size(60, 16);
			this.rdoLayerNo.TabIndex = 2;
			this.rdoLayerNo.Text = "なし";
			this.rdoLayerNo.CheckedChanged += new System.EventHandler(this.rdoLayerNo_CheckedChanged);
			// 
			// rdoLayerMul
			// 
			this.rdoLayerMul.Checked = true;
			this.rdoLayerMul.Location = new System.Drawing.Point(8, 16);
			this.rdoLayerMul.Name = "rdoLayerMul";
			this.rdoLayerMul.Size = new System.Drawing.Size(60, 16);
			this.rdoLayerMul.TabIndex = 1;
			this.rdoLayerMul.TabStop = true;
			this.rdoLayerMul.Text = "乗算";
			this.rdoLayerMul.CheckedChanged += new System.EventHandler(this.rdoLayerMul_CheckedChanged);
			// 
			// rdoLayerAdd
			// 
			this.rdoLayerAdd.Location = new System.Drawing.Point(8, 32);
			this.rdoLayerAdd.Name = "rdoLayerAdd";
			this.rdoLayerAdd.Size = new System.Drawing.Size(60, 16);
			this.rdoLayerAdd.TabIndex = 0;
			this.rdoLayerAdd.Text = "加算";
			this.rdoLayerAdd.CheckedChanged += new System.EventHandler(this.rdoLayerAdd_CheckedChanged);
			// 
			// pnlHalf
			// 
			this.pnlHalf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlHalf.Controls.Add(this.txtAdsT3);
			this.pnlHalf.Controls.Add(this.txtAdsT2);
			this.pnlHalf.Controls.Add(this.txtAdsT1);
			this.pnlHalf.Controls.Add(this.label18);
			this.pnlHalf.Controls.Add(this.label17);
			this.pnlHalf.Controls.Add(this.label16);
			this.pnlHalf.Controls.Add(this.label15);
			this.pnlHalf.Controls.Add(this.label14);
			this.pnlHalf.Controls.Add(this.label13);
			this.pnlHalf.Controls.Add(this.txtAdsR3);
			this.pnlHalf.Controls.Add(this.txtAdsR2);
			this.pnlHalf.Controls.Add(this.txtAdsR1);
			this.pnlHalf.Controls.Add(this.label12);
			this.pnlHalf.Controls.Add(this.label11);
			this.pnlHalf.Controls.Add(this.label10);
			this.pnlHalf.Controls.Add(this.label7);
			this.pnlHalf.Controls.Add(this.label6);
			this.pnlHalf.Location = new System.Drawing.Point(248, 80);
			this.pnlHalf.Name = "pnlHalf";
			this.pnlHalf.Size = new System.Drawing.Size(132, 88);
			this.pnlHalf.TabIndex = 16;
			this.pnlHalf.Visible = false;
			// 
			// txtAdsT3
			// 
			this.txtAdsT3.Location = new System.Drawing.Point(76, 60);
			this.txtAdsT3.MaxLength = 3;
			this.txtAdsT3.Name = "txtAdsT3";
			this.txtAdsT3.Size = new System.Drawing.Size(28, 19);
			this.txtAdsT3.TabIndex = 10;
			this.txtAdsT3.Text = "26";
			this.txtAdsT3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsT3.TextChanged += new System.EventHandler(this.txtAdsT3_TextChanged);
			// 
			// txtAdsT2
			// 
			this.txtAdsT2.Location = new System.Drawing.Point(76, 40);
			this.txtAdsT2.MaxLength = 3;
			this.txtAdsT2.Name = "txtAdsT2";
			this.txtAdsT2.Size = new System.Drawing.Size(28, 19);
			this.txtAdsT2.TabIndex = 9;
			this.txtAdsT2.Text = "40";
			this.txtAdsT2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsT2.TextChanged += new System.EventHandler(this.txtAdsT2_TextChanged);
			// 
			// txtAdsT1
			// 
			this.txtAdsT1.Location = new System.Drawing.Point(76, 20);
			this.txtAdsT1.MaxLength = 3;
			this.txtAdsT1.Name = "txtAdsT1";
			this.txtAdsT1.Size = new System.Drawing.Size(28, 19);
			this.txtAdsT1.TabIndex = 8;
			this.txtAdsT1.Text = "64";
			this.txtAdsT1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsT1.TextChanged += new System.EventHandler(this.txtAdsT1_TextChanged);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(56, 64);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(16, 16);
			this.label18.TabIndex = 17;
			this.label18.Text = "%";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(56, 44);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(16, 16);
			this.label17.TabIndex = 16;
			this.label17.Text = "%";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(56, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(16, 16);
			this.label16.TabIndex = 15;
			this.label16.Text = "%";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(108, 64);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(20, 16);
			this.label15.TabIndex = 14;
			this.label15.Text = "%";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(108, 44);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(20, 16);
			this.label14.TabIndex = 13;
			this.label14.Text = "%";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(108, 24);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(20, 16);
			this.label13.TabIndex = 12;
			this.label13.Text = "%";
			// 
			// txtAdsR3
			// 
			this.txtAdsR3.Location = new System.Drawing.Point(24, 60);
			this.txtAdsR3.MaxLength = 4;
			this.txtAdsR3.Name = "txtAdsR3";
			this.txtAdsR3.Size = new System.Drawing.Size(32, 19);
			this.txtAdsR3.TabIndex = 7;
			this.txtAdsR3.Text = "80";
			this.txtAdsR3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsR3.TextChanged += new System.EventHandler(this.txtAdsR3_TextChanged);
			// 
			// txtAdsR2
			// 
			this.txtAdsR2.Location = new System.Drawing.Point(24, 40);
			this.txtAdsR2.MaxLength = 4;
			this.txtAdsR2.Name = "txtAdsR2";
			this.txtAdsR2.Size = new System.Drawing.Size(32, 19);
			this.txtAdsR2.TabIndex = 6;
			this.txtAdsR2.Text = "60";
			this.txtAdsR2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsR2.TextChanged += new System.EventHandler(this.txtAdsR2_TextChanged);
			// 
			// txtAdsR1
			// 
			this.txtAdsR1.Location = new System.Drawing.Point(24, 20);
			this.txtAdsR1.MaxLength = 4;
			this.txtAdsR1.Name = "txtAdsR1";
			this.txtAdsR1.Size = new System.Drawing.Size(32, 19);
			this.txtAdsR1.TabIndex = 5;
			this.txtAdsR1.Text = "40";
			this.txtAdsR1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtAdsR1.TextChanged += new System.EventHandler(this.txtAdsR1_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(4, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(12, 20);
			this.label12.TabIndex = 4;
			this.label12.Text = "3";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(4, 44);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(12, 20);
			this.label11.TabIndex = 3;
			this.label11.Text = "2";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(4, 24);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(12, 20);
			this.label10.TabIndex = 2;
			this.label10.Text = "1";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(76, 4);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 16);
			this.label7.TabIndex = 1;
			this.label7.Text = "透過率";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(24, 4);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(36, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "直径";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButton4);
			this.groupBox2.Controls.Add(this.rdoHalf);
			this.groupBox2.Controls.Add(this.rdoJ1);
			this.groupBox2.Controls.Add(this.radioButton1);
			this.groupBox2.Controls.Add(this.rdoCos);
			this.groupBox2.Controls.Add(this.rdoNoFunc);
			this.groupBox2.Location = new System.Drawing.Point(136, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(104, 196);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Apodization";
			this.groupBox2.Enter += new System.EventHandler(this.groupBox2_Enter);
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(8, 124);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(88, 16);
			this.radioButton4.TabIndex = 6;
			this.radioButton4.Text = "多段メッシュ";
			this.radioButton4.Visible = false;
			// 
			// rdoHalf
			// 
			this.rdoHalf.Location = new System.Drawing.Point(8, 48);
			this.rdoHalf.Name = "rdoHalf";
			this.rdoHalf.Size = new System.Drawing.Size(88, 16);
			this.rdoHalf.TabIndex = 5;
			this.rdoHalf.Text = "3段半透明";
			this.rdoHalf.CheckedChanged += new System.EventHandler(this.rdoHalf_CheckedChanged);
			// 
			// rdoJ1
			// 
			this.rdoJ1.Location = new System.Drawing.Point(8, 64);
			this.rdoJ1.Name = "rdoJ1";
			this.rdoJ1.Size = new System.Drawing.Size(80, 16);
			this.rdoJ1.TabIndex = 4;
			this.rdoJ1.Text = "ベッセル";
			this.rdoJ1.CheckedChanged += new System.EventHandler(this.rdoJ1_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(8, 100);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(80, 16);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.Text = "直線減衰";
			this.radioButton1.Visible = false;
			// 
			// rdoCos
			// 
			this.rdoCos.Location = new System.Drawing.Point(8, 32);
			this.rdoCos.Name = "rdoCos";
			this.rdoCos.Size = new System.Drawing.Size(80, 16);
			this.rdoCos.TabIndex = 2;
			this.rdoCos.Text = "コサイン";
			this.rdoCos.CheckedChanged += new System.EventHandler(this.rdoCos_CheckedChanged);
			// 
			// rdoNoFunc
			// 
			this.rdoNoFunc.Checked = true;
			this.rdoNoFunc.Location = new System.Drawing.Point(8, 16);
			this.rdoNoFunc.Name = "rdoNoFunc";
			this.rdoNoFunc.Size = new System.Drawing.Size(80, 16);
			this.rdoNoFunc.TabIndex = 1;
			this.rdoNoFunc.TabStop = true;
			this.rdoNoFunc.Text = "処理しない";
			this.rdoNoFunc.CheckedChanged += new System.EventHandler(this.rdoNoFunc_CheckedChanged);
			// 
			// txtArmWidth
			// 
			this.txtArmWidth.AcceptsReturn = true;
			this.txtArmWidth.Enabled = false;
			this.txtArmWidth.Location = new System.Drawing.Point(92, 168);
			this.txtArmWidth.MaxLength = 2;
			this.txtArmWidth.Name = "txtArmWidth";
			this.txtArmWidth.Size = new System.Drawing.Size(28, 19);
			this.txtArmWidth.TabIndex = 13;
			this.txtArmWidth.Text = "1";
			this.txtArmWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtArmWidth.TextChanged += new System.EventHandler(this.txtArmWidth_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 172);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(76, 16);
			this.label9.TabIndex = 14;
			this.label9.Text = "支持脚の太さ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rdoHaku);
			this.groupBox1.Controls.Add(this.rdoCross);
			this.groupBox1.Controls.Add(this.rdoNone);
			this.groupBox1.Controls.Add(this.rdo3arms);
			this.groupBox1.Controls.Add(this.rdoL2arms);
			this.groupBox1.Controls.Add(this.rdo1arm);
			this.groupBox1.Location = new System.Drawing.Point(8, 52);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 116);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "支持脚の形状";
			// 
			// rdoHaku
			// 
			this.rdoHaku.Enabled = false;
			this.rdoHaku.Location = new System.Drawing.Point(8, 96);
			this.rdoHaku.Name = "rdoHaku";
			this.rdoHaku.Size = new System.Drawing.Size(104, 16);
			this.rdoHaku.TabIndex = 6;
			this.rdoHaku.Text = "錫箔(爪)";
			this.rdoHaku.CheckedChanged += new System.EventHandler(this.rdoHaku_CheckedChanged);
			// 
			// rdoCross
			// 
			this.rdoCross.Location = new System.Drawing.Point(8, 80);
			this.rdoCross.Name = "rdoCross";
			this.rdoCross.Size = new System.Drawing.Size(104, 16);
			this.rdoCross.TabIndex = 5;
			this.rdoCross.Text = "十字４本脚";
			this.rdoCross.CheckedChanged += new System.EventHandler(this.rdoCross_CheckedChanged);
			// 
			// rdoNone
			// 
			this.rdoNone.Checked = true;
			this.rdoNone.Location = new System.Drawing.Point(8, 16);
			this.rdoNone.Name = "rdoNone";
			this.rdoNone.Size = new System.Drawing.Size(104, 16);
			this.rdoNone.TabIndex = 1;
			this.rdoNone.TabStop = true;
			this.rdoNone.Text = "支持脚なし";
			this.rdoNone.CheckedChanged += new System.EventHandler(this.rdoNone_CheckedChanged);
			// 
			// rdo3arms
			// 
			this.rdo3arms.Location = new System.Drawing.Point(8, 64);
			this.rdo3arms.Name = "rdo3arms";
			this.rdo3arms.Size = new System.Drawing.Size(104, 16);
			this.rdo3arms.TabIndex = 4;
			this.rdo3arms.Text = "３本脚";
			this.rdo3arms.CheckedChanged += new System.EventHandler(this.rdo3arms_CheckedChanged);
			// 
			// rdoL2arms
			// 
			this.rdoL2arms.Location = new System.Drawing.Point(8, 48);
			this.rdoL2arms.Name = "rdoL2arms";
			this.rdoL2arms.Size = new System.Drawing.Size(104, 16);
			this.rdoL2arms.TabIndex = 3;
			this.rdoL2arms.Text = "L字２本脚";
			this.rdoL2arms.CheckedChanged += new System.EventHandler(this.rdoL2arms_CheckedChanged);
			// 
			// rdo1arm
			// 
			this.rdo1arm.Location = new System.Drawing.Point(8, 32);
			this.rdo1arm.Name = "rdo1arm";
			this.rdo1arm.Size = new System.Drawing.Size(104, 16);
			this.rdo1arm.TabIndex = 2;
			this.rdo1arm.Text = "１本脚(片持ち)";
			this.rdo1arm.CheckedChanged += new System.EventHandler(this.rdo1arm_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "主鏡有効径";
			// 
			// txt副鏡径
			// 
			this.txt副鏡径.AcceptsReturn = true;
			this.txt副鏡径.Location = new System.Drawing.Point(84, 28);
			this.txt副鏡径.MaxLength = 4;
			this.txt副鏡径.Name = "txt副鏡径";
			this.txt副鏡径.Size = new System.Drawing.Size(40, 19);
			this.txt副鏡径.TabIndex = 6;
			this.txt副鏡径.Text = "0";
			this.txt副鏡径.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt副鏡径.TextChanged += new System.EventHandler(this.txt副鏡径_TextChanged);
			// 
			// txt有効径
			// 
			this.txt有効径.AcceptsReturn = true;
			this.txt有効径.Location = new System.Drawing.Point(84, 4);
			this.txt有効径.MaxLength = 4;
			this.txt有効径.Name = "txt有効径";
			this.txt有効径.Size = new System.Drawing.Size(40, 19);
			this.txt有効径.TabIndex = 3;
			this.txt有効径.Text = "128";
			this.txt有効径.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txt有効径.TextChanged += new System.EventHandler(this.txt有効径_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 32);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "副鏡径";
			// 
			// chk設定有効
			// 
			this.chk設定有効.Location = new System.Drawing.Point(12, 8);
			this.chk設定有効.Name = "chk設定有効";
			this.chk設定有効.Size = new System.Drawing.Size(52, 20);
			this.chk設定有効.TabIndex = 0;
			this.chk設定有効.Text = "設定";
			this.chk設定有効.CheckedChanged += new System.EventHandler(this.chk設定有効_CheckedChanged);
			// 
			// buttOK
			// 
			this.buttOK.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.buttOK.Location = new System.Drawing.Point(308, 252);
			this.buttOK.Name = "buttOK";
			this.buttOK.Size = new System.Drawing.Size(84, 24);
			this.buttOK.TabIndex = 11;
			this.buttOK.Text = "描画";
			this.buttOK.Click += new System.EventHandler(this.buttOK_Click);
			// 
			// buttExit
			// 
			this.buttExit.Anchor = (System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom);
			this.buttExit.Location = new System.Drawing.Point(320, 323);
			this.buttExit.Name = "buttExit";
			this.buttExit.Size = new System.Drawing.Size(84, 24);
			this.buttExit.TabIndex = 2;
			this.buttExit.Text = "閉じる";
			this.buttExit.Click += new System.EventHandler(this.buttExit_Click);
			// 
			// label8
			// 
			this.label8.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label8.Location = new System.Drawing.Point(148, 328);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(156, 20);
			this.label8.TabIndex = 3;
			this.label8.Text = "Copyright(C) K.Yamada 2003";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem3});
			this.menuItem1.Text = "ファイル(&F)";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "開く(&O)";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.Text = "保存(&S)";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// label5
			// 
			this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label5.Location = new System.Drawing.Point(8, 328);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Version :試作品3号";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(432, 353);
			this.Controls.Add(this.buttExit);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.label5);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "スクリーンファイル作成";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlJ1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nudJ1)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.pnlHalf.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			//マスクビットマップを作る
			mask = new cMask();
			pictureBox1.Image = mask.bitmap;
			// The box starts unchecked, so this fires chk設定有効_CheckedChanged, which sets the dirty
			// flag and enables the settings panel; the first Repaint then really draws.
			chk設定有効.Checked = true;
		}
		/// <summary>
		/// Reads a settings box as a number. A box that is empty or holds no number reads as 0,
		/// which draws nothing for that part; the size buttons then leave the mask as it is.
		/// </summary>
		private int BoxValue(TextBox box)
		{
			int value;
			// TryParse leaves value at 0 on failure; negative text such as "-5" still parses and
			// is passed on by Repaint as it is.
			int.TryParse(box.Text, out value);
			return value;
		}
		/// <summary>
		/// Rebuilds the mask from the aperture settings: the base is cleared, one apodization call
		/// lays down the base with the chosen layer mode, then the main and secondary circles and
		/// the chosen arms are applied on top, in that order.
		/// </summary>
		private void Repaint()
		{
			if(chkUpdated.Checked == false)
			{
				return;
			}
			// 0 means no layer mode, 1 add and 2 multiply; the value goes only to the apodization
			// call.
			int layer_state = 0;
			if(rdoLayerAdd.Checked == true)
			{
				layer_state = 1;
			}
			else if(rdoLayerMul.Checked == true)
			{
				layer_state = 2;
			}
			mask.clearBase();
			if(chk設定有効.Checked)
			{
				if(rdoCos.Checked)
				{
					mask.Cos(layer_state);
				}
				else if(rdoHalf.Checked)
				{
					mask.halfApodizing(layer_state,BoxValue(txtAdsR1),BoxValue(txtAdsT1),BoxValue(txtAdsR2),BoxValue(txtAdsT2),BoxValue(txtAdsR3),BoxValue(txtAdsT3));
				}
				else if(rdoJ1.Checked)
				{
					mask.halfJ1(layer_state,(int)nudJ1.Value);
				}
				else
				{
					mask.NoMask(layer_state);
				}
				// Boxes hold diameters and the mask calls take radii, e.g. 128 gives 64; an odd
				// 127 also gives 63 by integer division.
				mask.circleMasking(BoxValue(txt有効径)/2);
				mask.circleSubMasking(BoxValue(txt副鏡径)/2);
				// These are separate ifs, but the arm radio buttons share one group box, so at
				// most one branch runs.
				if(rdo1arm.Checked)
				{
					mask.halfHArm(BoxValue(txtArmWidth));
				}
				if(rdoL2arms.Checked)
				{
					mask.halfHArm(BoxValue(txtArmWidth));
					mask.halfVArm(BoxValue(txtArmWidth));
				}
				if(rdo3arms.Checked)
				{
					mask.halfVArm(BoxValue(txtArmWidth));
					mask.triArmUnder(BoxValue(txtArmWidth));
				}
				if(rdoCross.Checked)
				{
					mask.hArm(BoxValue(txtArmWidth));
					mask.vArm(BoxValue(txtArmWidth));
				}
				if(rdoHaku.Checked)
				{
					mask.triArmUnderHaku(BoxValue(txtArmWidth),BoxValue(txtHakuLen));
				}
			}
			// Clearing the flag makes later calls return early until some setting changes again.
			chkUpdated.Checked = false;
			pictureBox1.Image = mask.bitmap;
		}
		private void buttOK_Click(object sender, System.EventArgs e)
		{
			Repaint();
		}

		private void chk設定有効_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
			if(chk設定有効.Checked)
			{
				panel1.Enabled = true;
			}
			else
			{
				panel1.Enabled = false;
			}
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// A size of 0 or below, including an empty or non-numeric box, leaves the mask
			// untouched.
			int size = BoxValue(txtマスクサイズ);
			if(size <= 0)
			{
				return;
			}
			chkUpdated.Checked = true;
			mask.clearAll(size);
			pictureBox1.Image = mask.bitmap;
			// A bitmap narrower than the picture box is shown centered at native size, otherwise
			// stretched; e.g. a 128 pixel mask in a 241 pixel box is centered. Setting the radio
			// button fires its handler, which sets the same mode again.
			if(pictureBox1.Width > mask.bitmap.Width)
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
				rdoNormalView.Checked = true;
			}
			else
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
				rdoStretchView.Checked = true;
			}
		}

		private void buttExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.DefaultExt = fileFilter.defaultExt;
			dlgOpen.Filter = fileFilter.filterlist;
			// The dialog result is not checked; a chosen file is detected by FileNames being
			// non-empty.
			dlgOpen.ShowDialog();
			if(dlgOpen.FileNames.Length > 0)
			{
				// The setter reduces the full path to its extension key, so the next dialog lists
				// this type first.
				fileFilter.defaultExt = dlgOpen.FileName;
				lblLoadingNow.Visible = true;
				lblLoadingPersent.Visible = true;
				lblLoadingPersent.Text = "0%";
				pictureBox1.Visible = false;

				Bitmap bmp;
				// The last four characters are compared case-insensitively; .csv and .txt are read
				// as number grids and every other file as an image.
				if(dlgOpen.FileName.Substring(dlgOpen.FileName.Length-4,4).ToUpper() == ".CSV" || dlgOpen.FileName.Substring(dlgOpen.FileName.Length-4,4).ToUpper() == ".TXT")
				{
					int maxPx = 0;
					using(StreamReader sr = new System.IO.StreamReader(dlgOpen.FileName))
					{
						// Non-null start value so the loop body runs; the real end test is the
						// null check after ReadLine.
						string line = "A";
						string num = "";
						int y = 0;
						int x = 0;
						int c;
						bool isFirst = true;
						int wh = 0;
						// Placeholder replaced after the first line; a file with no lines loads as
						// this blank 10x10 bitmap.
						bmp = new Bitmap(10,10);
						while(line != null)
						{
							System.Windows.Forms.Application.DoEvents();
							line = sr.ReadLine();
							if(line == null)
							{
								break;
							}
							if(isFirst)
							{
								// The grid is square and its side comes from the first line:
								// separators plus one, e.g. "0,128,255" has two commas and gives a
								// 3x3 bitmap. Later lines add no columns, and rows beyond that
								// side are never read.
								for(int i=0; i<line.Length; i++)
								{
									if(line[i] == '\t' || line[i] == ',')
									{
										wh = wh + 1;
									}
								}
								isFirst = false;
								bmp = new Bitmap(wh+1,wh+1);
							}
							x = 0;
							for(int i=0; i<line.Length; i++)
							{
								// A separator ends a field. Only digits are gathered into num, so
								// any other character is dropped, a field with no digits reads as
								// 0, and values above 255 are clamped.
								if(line[i] == '\t' || line[i] == ',')
								{
									c = (num == "") ? 0 : Convert.ToInt32(num);
									if(c < 0) c = 0;
									if(c > 255) c = 255;
									bmp.SetPixel(x,y,Color.FromArgb(c,c,c));
									if(maxPx < c)
									{
										maxPx = c;
									}
									num = "";
									// Fields past the last column of the first line are ignored.
									if(x >= wh)
									{
										break;
									}
									x = x + 1;
								}
								else if(Char.IsDigit(line[i]))
								{
									num = num + line[i];
								}
							}
							// The last field of a line has no trailing separator, so it is written
							// here if it lies inside the grid.
							if(num != "" && x <= wh && y <= wh)
							{
								c = Convert.ToInt32(num);
								if(c > 255) c = 255;
								bmp.SetPixel(x,y,Color.FromArgb(c,c,c));
								if(maxPx < c)
								{
									maxPx = c;
								}
							}
							// Stops after the row index reaches the side, so extra lines in the
							// file are never read.
							if(y >= wh)
							{
								break;
							}
							y = y + 1;
							num = "";
							lblLoadingPersent.Text = (y*100/wh).ToString() + "%";
						}
						sr.Close();
					}
					if(maxPx == 1)
					{	//最大値が1のときは何も見えないのでおかしい
						for(int x=0; x<bmp.Width; x++)
						{
							for(int y=0; y<bmp.Height; y++)
							{
								if(bmp.GetPixel(x,y).G == 1)
								{
									bmp.SetPixel(x,y,Color.White);
								}
							}
						}
					}
				}
				else
				{
					// An image is cropped to a square of its shorter side from the top-left
					// corner, e.g. 640x480 becomes 480x480, and each pixel's green value becomes
					// its gray level.
					Bitmap tempBM = new Bitmap(dlgOpen.FileName);
					int w = tempBM.Width;
					int h = tempBM.Height;
					if(w < h)
					{	//横長は読み込まない。
						h = w;
					}
					if(w > h)
					{
						w = h;
					}
					bmp = new Bitmap(w,h);
					for(int y=0; y<h; y++)
					{
						for(int x=0; x<w; x++)
						{
							bmp.SetPixel(x,y,Color.FromArgb(tempBM.GetPixel(x,y).G,tempBM.GetPixel(x,y).G,tempBM.GetPixel(x,y).G));
						}
						lblLoadingPersent.Text = (y*100/h).ToString() + "%";
						System.Windows.Forms.Application.DoEvents();
					}
					// The source bitmap is disposed, since all pixels have been copied into bmp.
					tempBM.Dispose();
				}
				// The loaded picture replaces the mask's bitmap outright.
				mask.bitmap = bmp;
				if(pictureBox1.Width > bmp.Width)
				{
					pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
					rdoNormalView.Checked = true;
				}
				else
				{
					pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
					rdoStretchView.Checked = true;
				}
				pictureBox1.Image = bmp;
				// Unchecking fires its handler, which also sets the dirty flag, so the loaded
				// picture is not redrawn from the old settings until settings are switched back
				// on.
				chk設定有効.Checked = false;
				panel1.Enabled = false;
				// The size box follows the loaded width, so clear and resize start from the loaded
				// size.
				txtマスクサイズ.Text = bmp.Width.ToString();
				lblLoadingNow.Visible = false;
				lblLoadingPersent.Visible = false;
				pictureBox1.Visible = true;
			}
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlgSave = new SaveFileDialog();
			dlgSave.DefaultExt = fileFilter.defaultExt;
			dlgSave.Filter = fileFilter.filterlist;
			dlgSave.ShowDialog();
			if(dlgSave.FileNames.Length > 0)
			{
				int w = mask.bitmap.Width;
				int h = mask.bitmap.Height;

				// An extension the setter does not recognise leaves the previous key in place, so
				// e.g. "out.png" after a .txt save is written as a tab grid.
				fileFilter.defaultExt = dlgSave.FileName;

				if(fileFilter.defaultExt == "bmp")
				{
					mask.bitmap.Save(dlgSave.FileName,ImageFormat.Bmp);
				}
				else if(fileFilter.defaultExt == "jpg")
				{
					mask.bitmap.Save(dlgSave.FileName,ImageFormat.Jpeg);
				}
				else if(fileFilter.defaultExt == "gif")
				{
					mask.bitmap.Save(dlgSave.FileName,ImageFormat.Gif);
				}
				else if(fileFilter.defaultExt == "tif")
				{
					mask.bitmap.Save(dlgSave.FileName,ImageFormat.Tiff);
				}
				else
				{
					// Grids are always square, cropped to the shorter side, which matches what the
					// loader expects.
					if(w < h)
					{
						h = w;
					}
					if(w > h)
					{
						w = h;
					}
					// csv gets commas and every other grid tabs; no separator follows the last
					// column, so reading the file back counts w-1 separators on the first line and
					// rebuilds a w-wide grid.
					bool isNotTXT = (fileFilter.defaultExt == "csv");
					using(StreamWriter sw = new System.IO.StreamWriter(dlgSave.FileName))
					{
						for(int y = 0; y<h; y++)
						{
							for(int x = 0; x<w; x++)
							{
								// Only the green value of each pixel is written, which equals the
								// gray level of a gray image.
								sw.Write(mask.bitmap.GetPixel(x,y).G.ToString());
								if(x != w -1)
								{
									if(isNotTXT)
									{
										sw.Write(",");
									}
									else
									{
										sw.Write("\t");
									}
								}
							}
							sw.Write(Environment.NewLine);
						}
						sw.Close();
					}
				}
			}
		}

		private void groupBox2_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Keeps the picture box square, 20 pixels smaller than the shorter side of its tab page,
		/// e.g. a 404x282 page gives 262x262. Setting the size here raises Resize again, but the
		/// result comes from the page, so it settles at once.
		/// </summary>
		private void pictureBox1_Resize(object sender, System.EventArgs e)
		{
			int w = tabPage1.Width;
			if(w > tabPage1.Height)
			{
				w = tabPage1.Height;
			}
			if(w-20 > 0)
			{
				pictureBox1.Width = w -20;
				pictureBox1.Height = w -20;
			}
		}

		private void rdoStretchView_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		}

		private void rdoNormalView_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			int size = BoxValue(txtマスクサイズ);
			if(size <= 0)
			{
				return;
			}
			// The flag is set before Repaint so the resized mask is redrawn from the current
			// settings.
			chkUpdated.Checked = true;
			mask.resize(size);
			Repaint();
			if(pictureBox1.Width > mask.bitmap.Width)
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
				rdoNormalView.Checked = true;
			}
			else
			{
				pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
				rdoStretchView.Checked = true;
			}
		}

		/// <summary>
		/// The three-ring diameter and transmittance boxes are shown only while this option is
		/// chosen.
		/// </summary>
		private void rdoHalf_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
			if(rdoHalf.Checked)
			{
				pnlHalf.Visible = true;
			}
			else
			{
				pnlHalf.Visible = false;
			}
		}

		private void rdoJ1_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
			if(rdoJ1.Checked)
			{
				pnlJ1.Visible = true;
			}
			else
			{
				pnlJ1.Visible = false;
			}
		}

		/// <summary>
		/// With no arms chosen the width box has no use, so it is disabled.
		/// </summary>
		private void rdoNone_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
			if(rdoNone.Checked)
			{
				txtArmWidth.Enabled = false;
			}
			else
			{
				txtArmWidth.Enabled = true;
			}
		}

		/// <summary>
		/// Changing tabs redraws, so the image tab shows the latest settings once something has
		/// changed.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Repaint();
		}

		/// <summary>
		/// This and the handlers below only mark the mask dirty; the redraw waits for Repaint.
		/// </summary>
		private void txt有効径_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txt副鏡径_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdo1arm_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoL2arms_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdo3arms_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoCross_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtArmWidth_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoNoFunc_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoCos_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoLayerAdd_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoLayerMul_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void rdoLayerNo_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void nudJ1_ValueChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsR1_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsT1_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsR2_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsT2_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsR3_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		private void txtAdsT3_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}

		/// <summary>
		/// The foil option reuses the arm width box as the foil width, relabels it, and enables the
		/// extra length box that Repaint passes along.
		/// </summary>
		private void rdoHaku_CheckedChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
			if(rdoHaku.Checked)
			{
				label9.Text = "錫箔の幅";
				txtHakuLen.Enabled = true;
			}
			else
			{
				label9.Text = "支持脚の太さ";
				txtHakuLen.Enabled = false;
			}
		}

		private void txtHakuLen_TextChanged(object sender, System.EventArgs e)
		{
			chkUpdated.Checked = true;
		}
	}
}
