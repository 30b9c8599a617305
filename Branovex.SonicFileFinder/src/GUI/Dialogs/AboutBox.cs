using System.Reflection;
using System.Windows.Forms;


namespace Branovex.SonicFileFinder.GUI.Dialogs
{
	/// <summary>
	/// The modal About box: product, version and copyright as the assembly states them.
	/// </summary>
	public class AboutBox : Form
	{
		private PictureBox c_picLogo;
		private Label c_lblProductName;
		private Label c_lblVersion;
		private Label c_lblCopyright;
		private Button c_btnOK;

		#region Constructor
		public AboutBox ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();

			// GetProductName reads the product attribute once and caches it. The title set below
			// reuses this label text, so the label and the caption always match.
			c_lblProductName.Text = AddInConstants.GetProductName ();
			Assembly objAssembly = Assembly.GetExecutingAssembly ();
			c_lblVersion.Text = "Version " + objAssembly.GetName ().Version;
			// Indexing with [0] throws if the assembly declares no AssemblyCopyrightAttribute, and
			// then the dialog cannot be constructed.
			c_lblCopyright.Text = ((AssemblyCopyrightAttribute) objAssembly.GetCustomAttributes (typeof (AssemblyCopyrightAttribute), false)[0]).Copyright;
			Text = "About " + c_lblProductName.Text;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// BeginInit/EndInit on the picture box and SuspendLayout/ResumeLayout(false) bracket the
		/// setup, so layout runs once and not after every property.
		/// </summary>
		private void InitializeComponent ()
		{
			this.c_picLogo = new System.Windows.Forms.PictureBox();
			this.c_lblProductName = new System.Windows.Forms.Label();
			this.c_lblVersion = new System.Windows.Forms.Label();
			this.c_lblCopyright = new System.Windows.Forms.Label();
			this.c_btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.c_picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// c_picLogo
			// 
			this.c_picLogo.Image = Properties.Resources.SonicFileFinderBox;
			this.c_picLogo.Location = new System.Drawing.Point(12, 12);
			this.c_picLogo.Name = "c_picLogo";
			this.c_picLogo.Size = new System.Drawing.Size(96, 96);
			// Zoom scales the logo to fit the 96 by 96 box and keeps its aspect ratio.
			this.c_picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.c_picLogo.TabStop = false;
			// 
			// c_lblProductName
			// 
			this.c_lblProductName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.c_lblProductName.Location = new System.Drawing.Point(120, 12);
			this.c_lblProductName.Name = "c_lblProductName";
			this.c_lblProductName.Size = new System.Drawing.Size(220, 24);
			// 
			// c_lblVersion
			// 
			this.c_lblVersion.Location = new System.Drawing.Point(120, 44);
			this.c_lblVersion.Name = "c_lblVersion";
			this.c_lblVersion.Size = new System.Drawing.Size(220, 20);
			// 
			// c_lblCopyright
			// 
			this.c_lblCopyright.Location = new System.Drawing.Point(120, 68);
			this.c_lblCopyright.Name = "c_lblCopyright";
			this.c_lblCopyright.Size = new System.Drawing.Size(220, 20);
			// 
			// c_btnOK
			// 
			this.c_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.c_btnOK.Location = new System.Drawing.Point(265, 118);
			this.c_btnOK.Name = "c_btnOK";
			this.c_btnOK.Size = new System.Drawing.Size(75, 23);
			this.c_btnOK.TabIndex = 0;
			this.c_btnOK.Text = "OK";
			// 
			// AboutBox
			// 
			this.AcceptButton = this.c_btnOK;
			// The layout was designed for a 6 by 13 font. With Font scaling, positions and sizes
			// grow or shrink by the ratio of the actual font to that one.
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// OK is both the accept and the cancel button, so Enter and Escape both close the
			// dialog with DialogResult.OK when it is shown with ShowDialog.
			this.CancelButton = this.c_btnOK;
			this.ClientSize = new System.Drawing.Size(352, 153);
			this.Controls.Add(this.c_picLogo);
			this.Controls.Add(this.c_lblProductName);
			this.Controls.Add(this.c_lblVersion);
			this.Controls.Add(this.c_lblCopyright);
			this.Controls.Add(this.c_btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = Properties.Resources.SonicFileFinderIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.c_picLogo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
