/*
 * Builds a help tip box: a bordered gradient panel fills the control and holds a label and a help
 * image, which the constructor and the panel's resize handler keep at the top-right corner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace App
{
	[global::System.ComponentModel.Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(global::System.ComponentModel.Design.IDesigner))]
	public class HelpTipControl : global::System.Windows.Forms.UserControl
	{
		private global::System.ComponentModel.IContainer components;
		private GradientPanel taskPanel;
		private global::System.Windows.Forms.PictureBox pictureBox;
		private global::System.Windows.Forms.Label label;
		public HelpTipControl()
		{
			InitializeComponent();
			// This overrides the designer's fixed x of 259; at width 389 the image lands at x =
			// 389 - 36 - 5 = 348.
			pictureBox.Location = new Point(Width - pictureBox.Width - 5, 3);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			taskPanel = new GradientPanel();
			pictureBox = new PictureBox();
			label = new Label();
			taskPanel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			SuspendLayout();
			taskPanel.BackColor = Color.Transparent;
			taskPanel.BorderColor = Color.FromArgb(103, 130, 173);
			taskPanel.BorderStyle = BorderStyle.FixedSingle;
			taskPanel.BorderWidth = 1;
			taskPanel.Controls.Add(label);
			taskPanel.Controls.Add(pictureBox);
			taskPanel.Dock = DockStyle.Fill;
			taskPanel.GradientStart = Color.White;
			taskPanel.GradientEnd = Color.WhiteSmoke;
			taskPanel.GradientVertical = true;
			taskPanel.ForeColor = Color.Silver;
			taskPanel.SigmaAlpha = 0f;
			taskPanel.SigmaBeta = 0.8f;
			taskPanel.PictureImage = null;
			taskPanel.Location = new Point(0, 0);
			taskPanel.Name = "TaskPanel";
			taskPanel.Padding = new Padding(0, 40, 0, 0);
			taskPanel.CornerRadius = 30;
			taskPanel.RoundBottomCorners = false;
			taskPanel.RoundTopCorners = false;
			taskPanel.ShowShadow = false;
			taskPanel.ShadowColor = Color.Black;
			taskPanel.ShadowOffset = 10;
			taskPanel.UseCustomPadding = true;
			taskPanel.Size = new Size(389, 341);
			taskPanel.TabIndex = 66;
			taskPanel.CaptionText = "Arial";
			taskPanel.TitleFont = new Font("Arial", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			taskPanel.GradientInnerStart = Color.FromArgb(136, 170, 215);
			taskPanel.ImageScale = 0.75;
			taskPanel.TextColor = Color.Black;
			taskPanel.GradientInnerEnd = Color.FromArgb(211, 225, 241);
			taskPanel.HeaderHeight = 35;
			taskPanel.SizeChanged += taskPanel_SizeChanged;
			pictureBox.Image = Resources.HelpImage;
			pictureBox.Location = new Point(259, 2);
			pictureBox.Name = "pictureBox1";
			pictureBox.Size = new Size(36, 33);
			pictureBox.TabIndex = 66;
			pictureBox.TabStop = false;
			label.AutoSize = true;
			label.ForeColor = Color.Black;
			label.Location = new Point(62, 79);
			label.Name = "label1";
			label.Size = new Size(35, 13);
			label.TabIndex = 67;
			label.Text = "label1";
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(taskPanel);
			Name = "OppFiltersLst";
			Size = new Size(389, 341);
			taskPanel.ResumeLayout(false);
			taskPanel.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			ResumeLayout(false);
		}
		/// <summary>
		/// The panel is docked Fill, so it resizes with the control, and the control's Width
		/// matches the panel's.
		/// </summary>
		void taskPanel_SizeChanged(Object sender, EventArgs e)
		{
			pictureBox.Location = new Point(Width - pictureBox.Width - 5, 3);
		}
	}//class
}//Namespace
