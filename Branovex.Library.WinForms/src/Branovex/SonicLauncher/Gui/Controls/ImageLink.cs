/*
 * Builds a small auto-sizing control that shows an optional image label followed by a link label
 * in one non-wrapping row. A click on the link label is relayed through OnLinkClicked to this
 * control's LinkClicked event, so callers subscribe on this control instead of the inner label.
 * The image properties pass straight through to the image label, and the Image setter also resizes
 * that label to the picture so the link text starts right after it. LinkText takes the place of
 * Text, whose change notifications are swallowed.
 */
#region Declarations

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Branovex.SonicLauncher.Gui.Controls
{
	/// <summary>
	/// ImageLink - class uses the FlowLayoutPanel, a label, and a linklabel
	/// 			to create a Form link object that has an optional button
	/// 			and custom text.
	/// </summary>
	/// <remarks>
	///     Activating a link, by mouse-clicking on it,
	///     causes a LinkClicked event to occur.
	/// </remarks>
	public class ImageLink : System.Windows.Forms.UserControl
    {
		#region Component Designer generated code

		public ImageLink()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		//Required by the Windows.Forms Designer
		private System.ComponentModel.IContainer components = null;

		//NOTE: The following procedure is required by the Windows.Forms Designer.
		//      It can be modified using the Windows.Forms Designer. 
		//      Do not modify it using the code editor.

		private System.Windows.Forms.FlowLayoutPanel c_flpLink;
		private System.Windows.Forms.LinkLabel c_linkText;
		private System.Windows.Forms.Label c_linkImage;

		/// <summary>
		/// The flow panel lays out its children left to right in the order they are added, so the
		/// 16-pixel image label comes first and the link text starts at x = 16. With WrapContents
		/// off the two stay on one line, and AutoSize with GrowAndShrink lets the whole control
		/// follow their combined size.
		/// </summary>
		private void InitializeComponent()
		{
			this.c_flpLink = new System.Windows.Forms.FlowLayoutPanel();
			this.c_linkImage = new System.Windows.Forms.Label();
			this.c_linkText = new System.Windows.Forms.LinkLabel();
			this.c_flpLink.SuspendLayout();
			this.SuspendLayout();
			// 
			// c_flpLink
			// 
			this.c_flpLink.AutoSize = true;
			this.c_flpLink.Controls.Add(this.c_linkImage);
			this.c_flpLink.Controls.Add(this.c_linkText);
			this.c_flpLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.c_flpLink.Location = new System.Drawing.Point(0, 0);
			this.c_flpLink.Margin = new System.Windows.Forms.Padding(0);
			this.c_flpLink.Name = "c_flpLink";
			this.c_flpLink.Size = new System.Drawing.Size(60, 16);
			this.c_flpLink.TabIndex = 0;
			this.c_flpLink.WrapContents = false;
			// 
			// c_linkImage
			// 
			this.c_linkImage.Location = new System.Drawing.Point(0, 0);
			this.c_linkImage.Margin = new System.Windows.Forms.Padding(0);
			this.c_linkImage.Name = "c_linkImage";
			this.c_linkImage.Size = new System.Drawing.Size(16, 16);
			this.c_linkImage.TabIndex = 1;
			// 
			// c_linkText
			// 
			this.c_linkText.AutoSize = true;
			this.c_linkText.Location = new System.Drawing.Point(16, 0);
			this.c_linkText.Margin = new System.Windows.Forms.Padding(0);
			this.c_linkText.Name = "c_linkText";
			this.c_linkText.Size = new System.Drawing.Size(44, 13);
			this.c_linkText.TabIndex = 0;
			this.c_linkText.TabStop = true;
			this.c_linkText.Text = "linkText";
			this.c_linkText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.c_linkText_LinkClicked);
			// 
			// ImageLink
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.c_flpLink);
			this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Name = "ImageLink";
			this.Size = new System.Drawing.Size(60, 16);
			this.c_flpLink.ResumeLayout(false);
			this.c_flpLink.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	
		#region Public methods
		/// <summary>
		/// Raises LinkClicked with whatever sender it is given; from the link label's handler that
		/// sender is the inner LinkLabel, not this control. If no handler is attached, nothing
		/// happens.
		/// </summary>
		protected void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if(LinkClicked != null)
				LinkClicked(sender, e);
		}

		public delegate void LinkClickedEventHandler(object sender, LinkLabelLinkClickedEventArgs e);
		public event LinkClickedEventHandler LinkClicked;

		/// <summary>
		/// Mimic Button.ImageChange.
		/// Adjusts the image label to fit the graphic.
		/// </summary>
		/// <param name="image"></param>
		private void OnImageChange(Image image)
		{
			// A null image leaves the label at its previous size, so clearing Image does not close
			// the gap before the link text.
			if (image != null)
			{
				// Example: a 24 by 20 image makes the label 24 by 20, and the flow panel then
				// moves the link text to start at x = 24.
				c_linkImage.Size = new Size(image.Width, image.Height);
				c_linkImage.Invalidate(); // tells box this picture is different
			}
		}

		private void c_linkText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OnLinkClicked(sender, e);
		}

		#endregion

		#region Properties

        #region Link

		// for user to work with
		// immitate Text properties
		public string LinkText
		{
			// Reads and writes the inner link label's text; the control's own Text is shown
			// nowhere.
			get{return c_linkText.Text;}
			set{c_linkText.Text = value;}
		}

		#endregion

		#region Image

		/// <summary>
		/// What image is located in this panel link.
		/// </summary>
		[
		Localizable(true),
		Category("CatAppearance"),
		Description("ButtonImageDescr")
		]
		public Image Image
		{
			get{return c_linkImage.Image;}
			set
			{
				c_linkImage.Image = value;
				OnImageChange(value);
			}
		}

		//  prevent Text apperance, and non-serialization of attribute
		protected override void OnTextChanged(EventArgs e)
	{}

		/// <summary>
		/// Gets the ContentAlignment to use when displaying the image within the panel.
		/// </summary>
		/// <value>One of the ContentAlignment values.</value>
		[
		Localizable(true),
		Category("CatAppearance"),
		Description("ButtonImageAlignDescr"),
		DefaultValue(ContentAlignment.MiddleCenter)
		]
		public ContentAlignment ImageAlign
		{
			get{return c_linkImage.ImageAlign;}
			set{c_linkImage.ImageAlign = value;}
		}

		/// <summary>
		/// Gets or sets the ImageList that contains the Image displayed in this panel.
		/// </summary>
		/// <value>An ImageList that contains the Image object to display. The default is null.</value>
		[
		Category("CatAppearance"),
		Description("ButtonImageListDescr"),
		DefaultValue(null),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public ImageList ImageList
		{
			// A picture chosen through ImageList, ImageIndex or ImageKey is drawn within the image
			// label's current bounds, and only the Image setter resizes those bounds.
			get{return c_linkImage.ImageList;}
			set{c_linkImage.ImageList = value;}
		}

		/// <summary>
		/// Gets or sets the image list index value of the image displayed by the panel.
		/// </summary>
		/// <value>
		/// The index value of the image displayed by the panel.
		/// The default is -1.
		/// </value>
		/// <exception cref="System.ArgumentOutOfRangeException">The value that is specified is less than -1. </exception>
		[
		Localizable(true),
		Category("CatAppearance"),
		Description("ButtonImageIndexDescr"),
		DefaultValue(-1),
		TypeConverter(typeof(ImageIndexConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), //to get at ImageCollectionEditor
		RefreshProperties(RefreshProperties.Repaint)
		]
		public int ImageIndex
		{
			// Forwards to the image label, so range checks and the way this interacts with
			// ImageKey are those of Label.
			get{return c_linkImage.ImageIndex; }
			set{c_linkImage.ImageIndex = value;}
		}

		/// <summary>
		/// Gets or sets the key accessor for the image in the ImageList that is displayed by the panel.
		/// </summary>
		/// <value>
		/// The key accessor for the image in the ImageList that is displayed by the panel.
		/// The default is the empty string ("").
		/// </value>
		[
		Localizable(true),
		Category("CatAppearance"),
		Description("ButtonImageIndexDescr"),
		DefaultValue(""),
		TypeConverter(typeof(ImageKeyConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), //to get at ImageCollectionEditor
		RefreshProperties(RefreshProperties.Repaint)
		]
		public string ImageKey
		{
			get{return c_linkImage.ImageKey;}
			set{c_linkImage.ImageKey = value;}
		}

		#endregion
		#endregion
	}
}
