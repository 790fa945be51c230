/*
 * Window that lists four master hosts and pings them on demand. Load builds one MasterServer per
 * host and adds its row to the list view. Check Now runs every check in turn on the UI thread and
 * advances the progress bar after each one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

namespace TeeworldsMasterServerPinger
{
    public class TeeworldsMasterServerPinger : Form
    {
        private IContainer components;
        private ProgressBar progressBar_check;
        private Button button_check;
        private ListView listView_masters;
        private ColumnHeader name;
        private ColumnHeader dns;
        private ColumnHeader ping;
        List<MasterServer> masters;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar_check = new System.Windows.Forms.ProgressBar();
            this.button_check = new System.Windows.Forms.Button();
            this.listView_masters = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.dns = new System.Windows.Forms.ColumnHeader();
            this.ping = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // progressBar_check
            // 
            this.progressBar_check.Location = new System.Drawing.Point(13, 13);
            this.progressBar_check.Name = "progressBar_check";
            this.progressBar_check.Size = new System.Drawing.Size(278, 23);
            this.progressBar_check.TabIndex = 0;
            // 
            // button_check
            // 
            this.button_check.Location = new System.Drawing.Point(297, 12);
            this.button_check.Name = "button_check";
            this.button_check.Size = new System.Drawing.Size(75, 23);
            this.button_check.TabIndex = 1;
            this.button_check.Text = "Check Now";
            this.button_check.UseVisualStyleBackColor = true;
            this.button_check.Click += new System.EventHandler(this.button_check_Click);
            // 
            // listView_masters
            // 
            this.listView_masters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.name,
            this.dns,
            this.ping});
            this.listView_masters.Location = new System.Drawing.Point(13, 43);
            this.listView_masters.Name = "listView_masters";
            this.listView_masters.Size = new System.Drawing.Size(359, 157);
            this.listView_masters.TabIndex = 2;
            this.listView_masters.UseCompatibleStateImageBehavior = false;
            this.listView_masters.View = System.Windows.Forms.View.Details;
            // 
            // name
            // 
            this.name.Text = "MasterServer";
            this.name.Width = 140;
            // 
            // dns
            // 
            this.dns.Text = "DNS";
            this.dns.Width = 130;
            // 
            // ping
            // 
            this.ping.Text = "Ping";
            this.ping.Width = 85;
            // 
            // TeeworldsMasterServerPinger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 212);
            this.Controls.Add(this.listView_masters);
            this.Controls.Add(this.button_check);
            this.Controls.Add(this.progressBar_check);
            this.Name = "TeeworldsMasterServerPinger";
            this.Text = "TeeworldsMasterServerPinger";
            this.Load += new System.EventHandler(this.TeeworldsMasterServerPinger_Load);
            this.ResumeLayout(false);

        }

        public TeeworldsMasterServerPinger()
        {
            InitializeComponent();
        }

        private void TeeworldsMasterServerPinger_Load(object sender, EventArgs e)
        {
            masters = new List<MasterServer>();
            for (int i = 1; i <= 4; i++)
            {
                MasterServer ms = new MasterServer(String.Format("master{0}.teeworlds.com", i));
                masters.Add(ms);
                listView_masters.Items.Add(ms.getListViewItem());
            }
        }

        private void button_check_Click(object sender, EventArgs e)
        {
            // Resetting to 0 keeps repeated clicks within the bar's default maximum of 100. Adding
            // past that maximum would throw.
            progressBar_check.Value = 0;
            foreach (MasterServer ms in masters)
            {
                ms.check();
                // Integer division gives each server an equal share, for example 100 / 4 = 25, so
                // four servers reach exactly 100.
                progressBar_check.Value += 100 / masters.Count;
                // The handler blocks the message loop, so this forces a repaint to show each row
                // and the bar as they change.
                Refresh();
            }
        }
    }
}
