/*
 * Shows an "about" dialog with the product name and version, build information and three link
 * labels whose targets come from settings read through an OGestionInterface. The caller must set
 * OConf and call Initialise before showing the form. Initialise names the product, hands the
 * configuration to the interface object and loads the link targets. On Load the form copies the
 * colour and icon of its Owner, so it must be shown with an owner.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using commun;

namespace configuration
{
    public class Apropos : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lbRef;
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lbRef1;
        private System.Windows.Forms.Label lbRef2;
        private System.Windows.Forms.LinkLabel lkSite;
        private System.Windows.Forms.LinkLabel lkSupport;
        private System.Windows.Forms.LinkLabel lkDemo;
        private System.Windows.Forms.GroupBox gbRef;
        private System.Windows.Forms.Label lbDemo;
        private System.ComponentModel.Container components; 
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Configuration supplied by the caller through OConf; Initialise dereferences it, so it
        /// must be set before that call.
        /// </summary>
        private OConfig Conf;

        public OConfig OConf
        { 
            get{return Conf;}
            set{Conf=value;}
        }

        private System.Windows.Forms.PictureBox pictureBox2;
        private OGestionInterface OGestCurr;

        public  Apropos()
        {
            InitializeComponent();
            // Created without configuration; its OConfCurr is assigned only in Initialise, before
            // any setting is read.
            OGestCurr=new OGestionInterface();

        }
   
        protected override void Dispose( bool disposing )
        {
            OGestCurr=null;
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Apropos));
            this.btnOK = new System.Windows.Forms.Button();
            this.lbRef = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lkSite = new System.Windows.Forms.LinkLabel();
            this.lbRef1 = new System.Windows.Forms.Label();
            this.lbRef2 = new System.Windows.Forms.Label();
            this.lkSupport = new System.Windows.Forms.LinkLabel();
            this.lkDemo = new System.Windows.Forms.LinkLabel();
            this.gbRef = new System.Windows.Forms.GroupBox();
            this.lbDemo = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.gbRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
            this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(408,296);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75,23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lbRef
			// 
			this.lbRef.BorderStyle = BorderStyle.Fixed3D;
			this.lbRef.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lbRef.Location = new System.Drawing.Point(16,104);
			this.lbRef.Name = "lbRef";
			this.lbRef.Size = new System.Drawing.Size(208,64);
			this.lbRef.TabIndex = 3;
			this.lbRef.Text = "Agence Exemple\r\n1 rue Exemple\r\n" +
				"00000 VILLE";
			this.lbRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif",18.0f,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lblProduct.ForeColor = System.Drawing.Color.Navy;
			this.lblProduct.Location = new System.Drawing.Point(224,24);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(248,32);
			this.lblProduct.TabIndex = 4;
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lkSite
			// 
			this.lkSite.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lkSite.BackColor = System.Drawing.Color.Transparent;
			this.lkSite.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lkSite.Location = new System.Drawing.Point(8,320);
			this.lkSite.Name = "lkSite";
			this.lkSite.Size = new System.Drawing.Size(280,16);
			this.lkSite.TabIndex = 7;
			this.lkSite.TabStop = true;
			this.lkSite.Text = "www.editeur.example";
			this.lkSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSite_LinkClicked);
			// 
			// lbRef1
			// 
			this.lbRef1.BorderStyle = BorderStyle.Fixed3D;
			this.lbRef1.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lbRef1.Location = new System.Drawing.Point(16,176);
			this.lbRef1.Name = "lbRef1";
			this.lbRef1.Size = new System.Drawing.Size(208,64);
			this.lbRef1.TabIndex = 8;
			this.lbRef1.Text = "Version : " + ThisAssembly.AssemblyFileVersion + "\r\nBuilding (srcrev) : " + ThisAssembly.SourceRevision ;
			this.lbRef1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbRef2
			// 
			this.lbRef2.BorderStyle = BorderStyle.Fixed3D;
			this.lbRef2.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lbRef2.Location = new System.Drawing.Point(16,248);
			this.lbRef2.Name = "lbRef2";
			this.lbRef2.Size = new System.Drawing.Size(208,32);
			this.lbRef2.TabIndex = 9;
			this.lbRef2.Text = "Moteur";
			this.lbRef2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lkSupport
			// 
			this.lkSupport.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lkSupport.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lkSupport.Location = new System.Drawing.Point(16,288);
			this.lkSupport.Name = "lkSupport";
			this.lkSupport.Size = new System.Drawing.Size(208,23);
			this.lkSupport.TabIndex = 10;
			this.lkSupport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSupport_LinkClicked);
			// 
			// lkDemo
			// 
			this.lkDemo.ActiveLinkColor = System.Drawing.Color.IndianRed;
			this.lkDemo.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lkDemo.Location = new System.Drawing.Point(8,80);
			this.lkDemo.Name = "lkDemo";
			this.lkDemo.Size = new System.Drawing.Size(216,23);
			this.lkDemo.TabIndex = 12;
			this.lkDemo.TabStop = true;
			this.lkDemo.Text = "Mise à jour non enregistrée pour la démo";
			this.lkDemo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkDemo_LinkClicked);
			// 
			// gbRef
			// 
			this.gbRef.Controls.Add(this.lbDemo);
			this.gbRef.Controls.Add(this.lkDemo);
			this.gbRef.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.gbRef.Location = new System.Drawing.Point(240,104);
			this.gbRef.Name = "gbRef";
			this.gbRef.Size = new System.Drawing.Size(240,112);
			this.gbRef.TabIndex = 13;
			this.gbRef.TabStop = false;
			this.gbRef.Text = "Contact des auteurs";
			// 
			// lbDemo
			// 
			this.lbDemo.Font = new System.Drawing.Font("Microsoft Sans Serif",9.75f,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
			this.lbDemo.Location = new System.Drawing.Point(8,16);
			this.lbDemo.Name = "lbDemo";
			this.lbDemo.Size = new System.Drawing.Size(224,56);
			this.lbDemo.TabIndex = 13;
			this.lbDemo.Text = "Mise à jour non enregistrée pour la démo";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
			this.pictureBox1.Location = new System.Drawing.Point(146,8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(78,74);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 6;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
			this.pictureBox2.Location = new System.Drawing.Point(16,8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(118,96);
			this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox2.TabIndex = 5;
			this.pictureBox2.TabStop = false;
			// 
			// Apropos
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(504,348);
			this.Controls.Add(this.gbRef);
			this.Controls.Add(this.lkSupport);
			this.Controls.Add(this.lbRef2);
			this.Controls.Add(this.lbRef1);
			this.Controls.Add(this.lkSite);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lbRef);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Apropos";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "A propos";
			this.Load += new EventHandler(Apropos_Load);
			this.gbRef.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
			this.ResumeLayout(false);

		}

		private void Apropos_Load(object sender,System.EventArgs e)
		{
			// Reads Owner without a null check, so showing the dialog without an owner throws
			// here.
			this.BackColor=this.Owner.BackColor;
			this.Icon=this.Owner.Icon;
			this.pictureBox1.Image=this.Owner.Icon.ToBitmap();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Reads three settings as strings and attaches them as link data spanning each label's
		/// whole text. For example, lkSite's text has 19 characters, so Links.Add(0,19,sDelai)
		/// makes the entire text clickable. The support message is both lkSupport's displayed text
		/// and its mailto target.
		/// </summary>
		private void ChargerVariablesDemo()
		{
			string sMessage="";
			string sNumSerie="";
			string sDelai="";
            try
            {
                sMessage = (string)OGestCurr.RecupVariableSetting("VarMessageDemo");
                sNumSerie = (string)OGestCurr.RecupVariableSetting("VarMessageNumeroDeSerie");
                sDelai = (string)OGestCurr.RecupVariableSetting("VarMessageTempsRestant");
                this.lkSite.Links.Add(0, this.lkSite.Text.Length, sDelai);
                this.lkSupport.Text = sMessage;
                this.lkSupport.Links.Add(0, this.lkSupport.Text.Length, "mailto:" + sMessage);
                this.lkDemo.Links.Add(0, this.lkDemo.Text.Length, sNumSerie);
            }
            catch (Exception ex)
            {
                // Any failure, including a setting that is not a string, is rethrown as OException
                // so Initialise can report it.
                throw new commun.OException("Erreur dans la récupération de variables de mode démo del'objet OGest" + Environment.NewLine + ex.Message, ex.InnerException);
            }
		}

		/// <summary>
		/// Marks the clicked link as visited, then passes its LinkData string to Process.Start. The
		/// other two link handlers work the same way.
		/// </summary>
		private void lkSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs  e)
		{
			((System.Windows.Forms.LinkLabel.Link)(((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkSite.Links))[((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkSite.Links)).IndexOf(((System.Windows.Forms.LinkLabel.Link)(e.Link))
				)])).Visited = true;
			System.Diagnostics.Process.Start(((System.Windows.Forms.LinkLabel.Link)e.Link).LinkData.ToString());
		}

		private void lkSupport_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs  e)
		{
			((System.Windows.Forms.LinkLabel.Link)(((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkSupport.Links))[((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkSupport.Links)).IndexOf(((System.Windows.Forms.LinkLabel.Link)(e.Link))
				)])).Visited = true;
			System.Diagnostics.Process.Start(((System.Windows.Forms.LinkLabel.Link)e.Link).LinkData.ToString());
		}

		private void lkDemo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs  e)
		{
			((System.Windows.Forms.LinkLabel.Link)(((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkDemo.Links))[((System.Windows.Forms.LinkLabel.LinkCollection)(this.lkDemo.Links)).IndexOf(((System.Windows.Forms.LinkLabel.Link)(e.Link))
				)])).Visited = true;
			System.Diagnostics.Process.Start(((System.Windows.Forms.LinkLabel.Link)e.Link).LinkData.ToString());
		}

		public void Initialise()
		{
			this.lblProduct.Text=OConf.RenvoiNomLogiciel() + " "+OConf.RenvoiVersionLogiciel();
			OGestCurr.OConfCurr=OConf;
			try
			{
				ChargerVariablesDemo();
			}
			catch(Exception ex)
			{
				// A failed settings load is shown as a warning and the dialog closes instead of
				// opening with incomplete links.
				MessageBox.Show(ex.Message ,"Messages d\'erreur",MessageBoxButtons.OK,MessageBoxIcon.Warning );
				this.Close();
			}
		}
    }
}
