using System;
using System.Drawing;
using System.Windows.Forms;

namespace LicRequirerUpd
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            if (!Program.bUpdatedOk)
                label1.Text = "Update failed:\n" + Program.ErrorMsg;
            else if (Program.bSage50 || Program.bSageStart)
                label1.Text = "LicRequirer was updated in:" + (Program.bSage50 ? "\nSage 50" : "") + (Program.bSageStart ? "\nSage Start" : "");
            else
                label1.Text = "No Sage 50 or Sage Start installation with LicRequirer was found.\nNothing was updated.";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private Label label1;
        private Button button1;

        private void InitializeComponent()
        {
            label1 = new Label();
            button1 = new Button();
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(360, 60);
            button1.Location = new Point(297, 76);
            button1.Text = "OK";
            button1.Click += button1_Click;
            AcceptButton = button1;
            ClientSize = new Size(384, 111);
            Controls.Add(button1);
            Controls.Add(label1);
            Text = "LicRequirerUpd";
        }
    }
}
