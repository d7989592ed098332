namespace Quatevia.Pmsi.Fenetres
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;

	public partial class InfosSysteme : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblDroitAdmin;
		private System.Windows.Forms.Button btFermer;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblSysteme;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblServicePack;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblRepTravail;
		private System.Windows.Forms.Label lblRepSauvegarde;
		private System.Windows.Forms.Label lblMessageRepSauvegarde;
		private System.Windows.Forms.Label lblSignAppli;
		private System.Windows.Forms.Label lblSignRefFiness;
		private System.Windows.Forms.TextBox txtSignAppli;
		private System.Windows.Forms.TextBox txtSignRefFiness;
		private System.Windows.Forms.Button btAccesRepTrav;
		private System.Windows.Forms.Button btAccesRepSauv;
		private System.ComponentModel.Container components;

		[MethodImpl(MethodImplOptions.NoInlining)] public InfosSysteme()
		{
			ExecutionObfuscateur.Demarrage.Initialiser();
			AccrocherObfuscateur(this);
			InitializeComponent();
		}

		private static string Chaine(int id)
		{
			return ChainesCachees.Magasin.Lire(id);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.lblDroitAdmin = new Label();
			this.btFermer = new Button();
			this.lblVersion = new Label();
			this.lblSysteme = new Label();
			this.label4 = new Label();
			this.lblServicePack = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.lblRepTravail = new Label();
			this.lblRepSauvegarde = new Label();
			this.lblMessageRepSauvegarde = new Label();
			this.lblSignAppli = new Label();
			this.lblSignRefFiness = new Label();
			this.txtSignAppli = new TextBox();
			this.txtSignRefFiness = new TextBox();
			this.btAccesRepTrav = new Button();
			this.btAccesRepSauv = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new Font(Chaine(3202), 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(13, 95);
			this.label1.Name = Chaine(3246);
			this.label1.Size = new Size(133, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = Chaine(55594);
			// 
			// label2
			// 
			this.label2.Location = new Point(13, 10);
			this.label2.Name = Chaine(3288);
			this.label2.Size = new Size(130, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = Chaine(55650);
			// 
			// label3
			// 
			this.label3.Location = new Point(13, 39);
			this.label3.Name = Chaine(3332);
			this.label3.Size = new Size(72, 17);
			this.label3.TabIndex = 2;
			this.label3.Text = Chaine(55706);
			// 
			// lblDroitAdmin
			// 
			this.lblDroitAdmin.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblDroitAdmin.Location = new Point(214, 94);
			this.lblDroitAdmin.Name = Chaine(55728);
			this.lblDroitAdmin.Size = new Size(381, 21);
			this.lblDroitAdmin.TabIndex = 3;
			this.lblDroitAdmin.Text = Chaine(55758);
			// 
			// btFermer
			// 
			this.btFermer.Location = new Point(515, 329);
			this.btFermer.Name = Chaine(3374);
			this.btFermer.Size = new Size(110, 25);
			this.btFermer.TabIndex = 4;
			this.btFermer.Text = Chaine(3394);
			this.btFermer.Click += new EventHandler(this.btFermer_Click);
			// 
			// lblVersion
			// 
			this.lblVersion.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblVersion.Location = new Point(214, 38);
			this.lblVersion.Name = Chaine(55772);
			this.lblVersion.Size = new Size(378, 21);
			this.lblVersion.TabIndex = 5;
			this.lblVersion.Text = Chaine(6362);
			// 
			// lblSysteme
			// 
			this.lblSysteme.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblSysteme.Location = new Point(214, 10);
			this.lblSysteme.Name = Chaine(55796);
			this.lblSysteme.Size = new Size(381, 28);
			this.lblSysteme.TabIndex = 6;
			this.lblSysteme.Text = Chaine(55820);
			// 
			// label4
			// 
			this.label4.Location = new Point(13, 67);
			this.label4.Name = Chaine(46548);
			this.label4.Size = new Size(79, 19);
			this.label4.TabIndex = 7;
			this.label4.Text = Chaine(55838);
			// 
			// lblServicePack
			// 
			this.lblServicePack.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblServicePack.Location = new Point(214, 66);
			this.lblServicePack.Name = Chaine(55870);
			this.lblServicePack.Size = new Size(384, 20);
			this.lblServicePack.TabIndex = 8;
			this.lblServicePack.Text = Chaine(55902);
			// 
			// label5
			// 
			this.label5.Location = new Point(13, 127);
			this.label5.Name = Chaine(44514);
			this.label5.Size = new Size(132, 18);
			this.label5.TabIndex = 9;
			this.label5.Text = Chaine(55928);
			// 
			// label6
			// 
			this.label6.Location = new Point(13, 178);
			this.label6.Name = Chaine(55972);
			this.label6.Size = new Size(163, 19);
			this.label6.TabIndex = 10;
			this.label6.Text = Chaine(55988);
			// 
			// lblRepTravail
			// 
			this.lblRepTravail.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblRepTravail.Location = new Point(214, 126);
			this.lblRepTravail.Name = Chaine(56038);
			this.lblRepTravail.Size = new Size(411, 19);
			this.lblRepTravail.TabIndex = 11;
			this.lblRepTravail.Text = Chaine(56068);
			// 
			// lblRepSauvegarde
			// 
			this.lblRepSauvegarde.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblRepSauvegarde.Location = new Point(214, 178);
			this.lblRepSauvegarde.Name = Chaine(56092);
			this.lblRepSauvegarde.Size = new Size(411, 19);
			this.lblRepSauvegarde.TabIndex = 12;
			this.lblRepSauvegarde.Text = Chaine(56128);
			// 
			// lblMessageRepSauvegarde
			// 
			this.lblMessageRepSauvegarde.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblMessageRepSauvegarde.ForeColor = SystemColors.Desktop;
			this.lblMessageRepSauvegarde.Location = new Point(13, 305);
			this.lblMessageRepSauvegarde.Name = Chaine(56158);
			this.lblMessageRepSauvegarde.Size = new Size(469, 28);
			this.lblMessageRepSauvegarde.TabIndex = 13;
			this.lblMessageRepSauvegarde.Text = Chaine(56208);
			// 
			// lblSignAppli
			// 
			this.lblSignAppli.Location = new Point(13, 239);
			this.lblSignAppli.Name = Chaine(56490);
			this.lblSignAppli.Size = new Size(163, 19);
			this.lblSignAppli.TabIndex = 14;
			this.lblSignAppli.Text = Chaine(56518);
			// 
			// lblSignRefFiness
			// 
			this.lblSignRefFiness.Location = new Point(13, 272);
			this.lblSignRefFiness.Name = Chaine(56578);
			this.lblSignRefFiness.Size = new Size(192, 19);
			this.lblSignRefFiness.TabIndex = 16;
			this.lblSignRefFiness.Text = Chaine(56614);
			// 
			// txtSignAppli
			// 
			this.txtSignAppli.BackColor = SystemColors.Control;
			this.txtSignAppli.BorderStyle = BorderStyle.None;
			this.txtSignAppli.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold);
			this.txtSignAppli.Location = new Point(217, 239);
			this.txtSignAppli.Name = Chaine(56684);
			this.txtSignAppli.ReadOnly = true;
			this.txtSignAppli.Size = new Size(381, 13);
			this.txtSignAppli.TabIndex = 18;
			this.txtSignAppli.TabStop = false;
			// 
			// txtSignRefFiness
			// 
			this.txtSignRefFiness.BackColor = SystemColors.Control;
			this.txtSignRefFiness.BorderStyle = BorderStyle.None;
			this.txtSignRefFiness.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold);
			this.txtSignRefFiness.Location = new Point(217, 272);
			this.txtSignRefFiness.Name = Chaine(56712);
			this.txtSignRefFiness.ReadOnly = true;
			this.txtSignRefFiness.Size = new Size(381, 13);
			this.txtSignRefFiness.TabIndex = 19;
			this.txtSignRefFiness.TabStop = false;
			// 
			// btAccesRepTrav
			// 
			this.btAccesRepTrav.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btAccesRepTrav.Location = new Point(12, 148);
			this.btAccesRepTrav.Name = Chaine(56748);
			this.btAccesRepTrav.Size = new Size(232, 23);
			this.btAccesRepTrav.TabIndex = 20;
			this.btAccesRepTrav.Text = Chaine(56780);
			this.btAccesRepTrav.UseVisualStyleBackColor = true;
			this.btAccesRepTrav.Click += new EventHandler(this.btAccesRepTrav_Click);
			// 
			// btAccesRepSauv
			// 
			this.btAccesRepSauv.Font = new Font(Chaine(3202), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.btAccesRepSauv.Location = new Point(12, 200);
			this.btAccesRepSauv.Name = Chaine(56848);
			this.btAccesRepSauv.Size = new Size(236, 23);
			this.btAccesRepSauv.TabIndex = 21;
			this.btAccesRepSauv.Text = Chaine(56880);
			this.btAccesRepSauv.UseVisualStyleBackColor = true;
			this.btAccesRepSauv.Click += new EventHandler(this.btAccesRepSauv_Click);
			// 
			// InfosSysteme
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(637, 373);
			this.Controls.Add(this.btAccesRepSauv);
			this.Controls.Add(this.btAccesRepTrav);
			this.Controls.Add(this.txtSignRefFiness);
			this.Controls.Add(this.txtSignAppli);
			this.Controls.Add(this.lblSignRefFiness);
			this.Controls.Add(this.lblSignAppli);
			this.Controls.Add(this.lblMessageRepSauvegarde);
			this.Controls.Add(this.lblRepSauvegarde);
			this.Controls.Add(this.lblRepTravail);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.lblServicePack);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblSysteme);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btFermer);
			this.Controls.Add(this.lblDroitAdmin);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = Chaine(56954);
			this.Text = Chaine(56982);
			this.Load += new EventHandler(this.InfosSysteme_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] private void InfosSysteme_Load(object sender, EventArgs e)
		{
			this.BackColor = this.Owner.BackColor;
			this.Icon = this.Owner.Icon;
			this.CenterToParent();
			this.lblSysteme.Text = QUATEVIA.OSInfo.GetOSName() + Chaine(4866) + QUATEVIA.OSInfo.GetOSProductType();
			this.lblVersion.Text = QUATEVIA.OSInfo.OSMajorVersion + Chaine(8558) + QUATEVIA.OSInfo.OSMinorVersion + Chaine(8558) + QUATEVIA.OSInfo.OSRevisionVersion;
			this.lblServicePack.Text = QUATEVIA.OSInfo.GetOSServicePack();
			if (Utilite.Util.IsAnAdministrator())
			{
				this.lblDroitAdmin.Text = Chaine(57044);
			}
			else
			{
				this.lblDroitAdmin.Text = Chaine(57054);
			}
			this.lblRepTravail.Text = Quatevia.Pmsi.Genrsa.Rep.Genrsa;
			this.lblRepSauvegarde.Text = Quatevia.Pmsi.Genrsa.Rep.Svg;
			this.txtSignAppli.BackColor = this.BackColor;
			this.txtSignRefFiness.BackColor = this.BackColor;
			Quatevia.GENRSA.frTraitement frTraitement = Application.OpenForms[Chaine(57064)] as Quatevia.GENRSA.frTraitement;
			if (frTraitement == null)
			{
				return;
			}
			this.txtSignAppli.Text = frTraitement.EtapeTraitement.CalcCtlVersion(frTraitement.ConfigTraitement);
			this.txtSignRefFiness.Text = UtilPOP.ControlIntegrite.CalculHashFile(frTraitement.ConfigTraitement.DirRef + Chaine(57092));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] private void btFermer_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] private void btAccesRepTrav_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(Quatevia.Pmsi.Genrsa.Rep.Genrsa);
			}
			catch (Exception ex)
			{
				string caption = Chaine(57118);
				string text = Chaine(57204) + ex.Message;
				MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)] private void btAccesRepSauv_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(Quatevia.Pmsi.Genrsa.Rep.Svg);
			}
			catch (Exception ex)
			{
				string caption = Chaine(57394);
				string text = Chaine(57204) + ex.Message;
				MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
	}
}
