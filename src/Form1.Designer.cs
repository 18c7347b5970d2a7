namespace ResourceViewCustomDraw
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.calendar1 = new MindFusion.Scheduling.WinForms.Calendar();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.calendar1)).BeginInit();
			this.SuspendLayout();
			// 
			// calendar1
			// 
			this.calendar1.CurrentView = MindFusion.Scheduling.WinForms.CalendarView.ResourceView;
			this.calendar1.CustomDraw = MindFusion.Scheduling.WinForms.CustomDrawElements.ResourceViewItem
				| MindFusion.Scheduling.WinForms.CustomDrawElements.ResourceViewCell
				| MindFusion.Scheduling.WinForms.CustomDrawElements.ResourceViewRowHeader
				| MindFusion.Scheduling.WinForms.CustomDrawElements.ResourceViewTimelineHeader;
			this.calendar1.Date = new System.DateTime(2012, 6, 28, 0, 0, 0, 0);
			this.calendar1.DateTimeFormat = ((System.Globalization.DateTimeFormatInfo)(resources.GetObject("calendar1.DateTimeFormat")));
			this.calendar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.calendar1.EndDate = new System.DateTime(2012, 7, 28, 0, 0, 0, 0);
			this.calendar1.Location = new System.Drawing.Point(0, 0);
			this.calendar1.Name = "calendar1";
			this.calendar1.Size = new System.Drawing.Size(518, 358);
			this.calendar1.TabIndex = 0;
			this.calendar1.Theme = MindFusion.Scheduling.WinForms.ThemeType.Vista;
			this.calendar1.Draw += new System.EventHandler<MindFusion.Scheduling.WinForms.DrawEventArgs>(this.calendar1_Draw);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(384, 236);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(384, 265);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "button2";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(518, 358);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.calendar1);
			this.Name = "Form1";
			this.Text = "Form1";
			((System.ComponentModel.ISupportInitialize)(this.calendar1)).EndInit();
			this.ResumeLayout(false);

		}

		private MindFusion.Scheduling.WinForms.Calendar calendar1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
	}
}
