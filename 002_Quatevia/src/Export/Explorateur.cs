/*
 * Modal folder picker: choosing a drive repoints the directory list, and the label echoes the
 * list's current path. OK copies that path into sChemin and hides the form. The caller shows the
 * dialog and then reads sGetChemin; after Cancel it still returns the empty initial value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Compatibility.VB6;

namespace Export
{
	public class Explorateur : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonValidation;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonAnnuler;
		private Microsoft.VisualBasic.Compatibility.VB6.DirListBox dirListBox2;
		private Microsoft.VisualBasic.Compatibility.VB6.DriveListBox driveListBox2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Stays empty unless the OK handler runs, so sGetChemin returns "" when the dialog was
		/// cancelled.
		/// </summary>
		private string sChemin = "";
		
		
		public Explorateur()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			this.label1.Text = dirListBox2.Path;
			Text = "Emplacement du fichier d'export";
		}
		
		
		public string sGetChemin()
		{
			return sChemin;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Explorateur));
			this.buttonValidation = new System.Windows.Forms.Button();
			this.buttonAnnuler = new System.Windows.Forms.Button();
			this.dirListBox2 = new Microsoft.VisualBasic.Compatibility.VB6.DirListBox();
			this.driveListBox2 = new Microsoft.VisualBasic.Compatibility.VB6.DriveListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonValidation
			// 
			this.buttonValidation.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonValidation.Location = new System.Drawing.Point(64, 256);
			this.buttonValidation.Name = "buttonValidation";
			this.buttonValidation.Size = new System.Drawing.Size(80, 24);
			this.buttonValidation.TabIndex = 1;
			this.buttonValidation.Text = "OK";
            this.buttonValidation.Click += new System.EventHandler(this.buttonValidation_Click);
			// 
			// buttonAnnuler
			// 
			this.buttonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAnnuler.Location = new System.Drawing.Point(176, 256);
			this.buttonAnnuler.Name = "buttonAnnuler";
			this.buttonAnnuler.Size = new System.Drawing.Size(80, 24);
			this.buttonAnnuler.TabIndex = 2;
			this.buttonAnnuler.Text = "Annuler";
			// 
			// dirListBox2
			// 
			this.dirListBox2.IntegralHeight = false;
			this.dirListBox2.Location = new System.Drawing.Point(8, 64);
			this.dirListBox2.Name = "dirListBox2";
			this.dirListBox2.Size = new System.Drawing.Size(320, 184);
			this.dirListBox2.TabIndex = 5;
            this.dirListBox2.DoubleClick += new System.EventHandler(this.dirListBox2_DoubleClick);
			// 
			// driveListBox2
			// 
			this.driveListBox2.Location = new System.Drawing.Point(8, 8);
			this.driveListBox2.Name = "driveListBox2";
			this.driveListBox2.Size = new System.Drawing.Size(320, 21);
			this.driveListBox2.TabIndex = 6;
            this.driveListBox2.SelectedIndexChanged += new System.EventHandler(this.driveListBox2_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(312, 23);
			this.label1.TabIndex = 7;
			// 
			// Explorateur
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(336, 286);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.driveListBox2);
			this.Controls.Add(this.dirListBox2);
			this.Controls.Add(this.buttonAnnuler);
			this.Controls.Add(this.buttonValidation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Explorateur";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
		#endregion
		
		private void buttonValidation_Click(object sender, System.EventArgs e)
		{
			// Captured before Hide so the chosen path can still be read through sGetChemin once
			// the dialog has ended.
			sChemin = dirListBox2.Path;
			Hide();
		}
		
		private void driveListBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			// The label is set after the list's Path changes, so it shows the path the list ends
			// up on for the new drive.
			dirListBox2.Path = driveListBox2.Drive;
			this.label1.Text = dirListBox2.Path;
            dirListBox2.Refresh();
		}
		
		private void dirListBox2_DoubleClick(object sender, System.EventArgs e)
		{
			// Re-reads the list's path after a double-click so the label follows the list's new
			// position.
			this.label1.Text = dirListBox2.Path;
		}
	}
}
