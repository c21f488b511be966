using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SensoWin.DataClasses;
using SensoWin.Utilities;

namespace SensoWin.ViewClasses {
	partial class CtrlDevicePropSMEProject {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
		    if (disposing && (components != null)) {
		        components.Dispose();
			}
			base.Dispose(disposing);
			}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.groupBoxPrj = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelProject = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxPrj.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPrj
            // 
            this.groupBoxPrj.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 236 ) ) ) ),
                                                                        ( (int)( ( (byte)( 233 ) ) ) ),
                                                                        ( (int)( ( (byte)( 216 ) ) ) ) );
            this.groupBoxPrj.Controls.Add( this.tableLayoutPanelProject );
            this.groupBoxPrj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPrj.Location = new System.Drawing.Point( 0, 0 );
            this.groupBoxPrj.Name = "groupBoxPrj";
            this.groupBoxPrj.Size = new System.Drawing.Size( 768, 454 );
            this.groupBoxPrj.TabIndex = 1;
            this.groupBoxPrj.TabStop = false;
            this.groupBoxPrj.Text = "groupBox1";
            // 
            // tableLayoutPanelProject
            // 
            this.tableLayoutPanelProject.AutoScroll = true;
            this.tableLayoutPanelProject.ColumnCount = 1;
            this.tableLayoutPanelProject.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanelProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelProject.Location = new System.Drawing.Point( 3, 16 );
            this.tableLayoutPanelProject.Name = "tableLayoutPanelProject";
            this.tableLayoutPanelProject.Padding = new System.Windows.Forms.Padding( 20, 5, 5, 5 );
            this.tableLayoutPanelProject.RowCount = 2;
            this.tableLayoutPanelProject.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tableLayoutPanelProject.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Absolute, 20F ) );
            this.tableLayoutPanelProject.Size = new System.Drawing.Size( 762, 435 );
            this.tableLayoutPanelProject.TabIndex = 0;
            // 
            // CtrlDevicePropSMEProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add( this.groupBoxPrj );
            this.Name = "CtrlDevicePropSMEProject";
            this.Size = new System.Drawing.Size( 768, 454 );
            this.Load += new System.EventHandler( this.CtrlDevicePropSMEProject_Load );
            this.groupBoxPrj.ResumeLayout( false );
            this.ResumeLayout( false );

		}

		#endregion

		private GroupBox groupBoxPrj;
		private TableLayoutPanel tableLayoutPanelProject;

		private ProjectProperties m_projectProperties = null;

		private const string CRLF = "\r\n";
	}
}
