/*
 * Runs as an invisible form whose Load handler waits until a named process has exited, then asks
 * Main whether a newer archive exists and, if one does, starts its extraction before closing the
 * application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace VersionChecker
{
    public class MainForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        public MainForm()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
        }

        void MainForm_Load(object sender, System.EventArgs e)
        {
            Thread.Sleep(2000);
            try
            {
                // args[5] is the process name without extension; the loop checks again every three
                // seconds, and any failure, such as a missing argument, ends the wait.
                while (Process.GetProcessesByName(Environment.GetCommandLineArgs()[5]).Length > 0)
                {
                    Thread.Sleep(3000);
                }
            }
            catch (System.Exception)
            {
            }

            Main main = new Main();
            if (main.NewerVerCheck())
            {
                main.Extract();
            }

            // Runs whether or not an extraction was started, without waiting for the launched
            // program to finish.
            Application.Exit();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MainForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.Text = "Instalowanie nowszej wersji...";
            this.Load += new System.EventHandler(MainForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
