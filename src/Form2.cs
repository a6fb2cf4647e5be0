using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ARK_Cross_Ark_Chat
{
    public partial class Form2 : Form
    {
        public List<string> Admins = new List<string>();
        public List<string> AdminIDs = new List<string>();

        public Form2()
        {
            InitializeComponent();
        }
        private void Form2_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < Admins.Count; i++)
            {
                // ElementAtOrDefault gives null when AdminIDs is shorter than Admins, so a name
                // without an ID shows an empty ID cell instead of throwing.
                AdminGrid.Rows.Add(Admins[i], AdminIDs.ElementAtOrDefault(i));
            }
        }
        private void OKButton_Click(object sender, EventArgs e)
        {
            Admins = new List<string>();
            AdminIDs = new List<string>();

            foreach (DataGridViewRow row in AdminGrid.Rows)
            {
                // A row with a blank name is dropped along with its ID, which also skips the
                // new-row line.
                if (!string.IsNullOrEmpty(row.Cells[AdminName.Index].Value?.ToString()))
                {
                    Admins.Add(row.Cells[AdminName.Index].Value.ToString());
                    AdminIDs.Add(row.Cells[AdminID.Index].Value?.ToString() ?? string.Empty);
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
