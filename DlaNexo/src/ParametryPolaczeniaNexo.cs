/*
 * Dialog that edits the SQL Server connection and the nexo user, both kept as texts encrypted with
 * Pomocne. The constructor fills the fields from the stored values. The refresh button reads every
 * user of the entered database into cbUzytkownik and aIdUzytkownikow, which stay index-aligned. OK
 * re-encrypts the connection string and "id|name|password" into Get_Connection and Get_User, while
 * Cancel leaves both as they were passed in.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DlaNexo
{
    public class ParametryPolaczeniaNexo : RadForm
    {
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel radLabel4;
        private RadLabel radLabel5;
        private RadLabel radLabel6;
        private RadTextBoxControl radTBSerwer;
        private RadTextBoxControl radTBBaza;
        private RadTextBoxControl radTBLogin;
        private TextBox tbHaslo;
        private RadButton radButtonOdswiez;
        private ComboBox cbUzytkownik;
        private TextBox tbHasloUzytkownika;
        private RadButton radButtonOK;
        private RadButton radButtonAnuluj;

        // The ids of the users listed in cbUzytkownik, in the same order.
        private List<int> aIdUzytkownikow = new List<int>();

        /// <summary>
        /// These hold the values passed to the constructor until OK replaces them.
        /// </summary>
        public string Get_Connection { get; private set; }
        public string Get_User { get; private set; }

        /// <summary>
        /// sConnection and sUser are the stored encrypted values; the stored user is listed alone
        /// until radButtonOdswiez reads the users of the entered database.
        /// </summary>
        public ParametryPolaczeniaNexo(string sConnection, string sUser)
        {
            InitializeComponent();
            Get_Connection = sConnection;
            Get_User = sUser;
            // Stored text that does not decrypt becomes "", which gives an empty builder and blank
            // fields.
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Pomocne.Deszyfrujv2(sConnection));
            radTBSerwer.Text = csb.DataSource;
            radTBBaza.Text = csb.InitialCatalog;
            radTBLogin.Text = csb.UserID;
            tbHaslo.Text = csb.Password;
            string[] aUser = Pomocne.Deszyfrujv2(sUser).Split('|');
            int iId;
            // Needs at least three parts and a numeric id. Otherwise the list stays empty and OK
            // asks the user to read users first.
            if (aUser.Length > 2 && Int32.TryParse(aUser[0], out iId))
            {
                aIdUzytkownikow.Add(iId);
                cbUzytkownik.Items.Add(aUser[1]);
                cbUzytkownik.SelectedIndex = 0;
                tbHasloUzytkownika.Text = aUser[2];
            }
        }

        private string DajConnectionString()
        {
            // Built only from the four fields, so any other setting in the stored string is
            // dropped. The SQL password is not trimmed, unlike the other three fields.
            return String.Format("Data Source={0};Initial Catalog={1};Persist Security Info=False;User ID={2};Password={3}", radTBSerwer.Text.Trim(), radTBBaza.Text.Trim(), radTBLogin.Text.Trim(), tbHaslo.Text);
        }

        private void radButtonOdswiez_Click(object sender, EventArgs e)
        {
            try
            {
                // Remembers the selected id so the same user can be reselected after the reload;
                // it is -1 when nothing is selected.
                int iId = cbUzytkownik.SelectedIndex < 0 ? -1 : aIdUzytkownikow[cbUzytkownik.SelectedIndex];
                using (SqlConnection sConn = new SqlConnection(DajConnectionString()))
                using (SqlCommand cmd = new SqlCommand("SELECT Id, Nazwa FROM ModelDanychContainer.Uzytkownicy ORDER BY Nazwa", sConn))
                {
                    sConn.Open();
                    using (SqlDataReader rd = cmd.ExecuteReader())
                    {
                        // The lists are cleared only after the connection opened and the query
                        // ran, so a failed refresh keeps the previous list.
                        aIdUzytkownikow.Clear();
                        cbUzytkownik.Items.Clear();
                        while (rd.Read())
                        {
                            aIdUzytkownikow.Add(Convert.ToInt32(rd["Id"]));
                            cbUzytkownik.Items.Add(Convert.ToString(rd["Nazwa"]));
                        }
                    }
                }
                // IndexOf returns -1 when the earlier user is missing from the new list. That
                // leaves nothing selected, and OK then refuses.
                cbUzytkownik.SelectedIndex = aIdUzytkownikow.IndexOf(iId);
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(this, ex.Message, "Połączenie", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }

        private void radButtonOK_Click(object sender, EventArgs e)
        {
            int i = cbUzytkownik.SelectedIndex;
            if (i < 0)
            {
                RadMessageBox.Show(this, "Wybierz użytkownika nexo (Odczytaj użytkowników).", "Połączenie", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }
            Get_Connection = Pomocne.Szyfrujv2(DajConnectionString());
            // Uses the same "id|name|password" layout that the constructor and LogowanieNexo
            // parse. The user password is taken as typed.
            Get_User = Pomocne.Szyfrujv2(String.Format("{0}|{1}|{2}", aIdUzytkownikow[i], cbUzytkownik.Items[i], tbHasloUzytkownika.Text));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void radButtonAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.radLabel1 = new RadLabel();
            this.radLabel2 = new RadLabel();
            this.radLabel3 = new RadLabel();
            this.radLabel4 = new RadLabel();
            this.radLabel5 = new RadLabel();
            this.radLabel6 = new RadLabel();
            this.radTBSerwer = new RadTextBoxControl();
            this.radTBBaza = new RadTextBoxControl();
            this.radTBLogin = new RadTextBoxControl();
            this.tbHaslo = new TextBox();
            this.radButtonOdswiez = new RadButton();
            this.cbUzytkownik = new ComboBox();
            this.tbHasloUzytkownika = new TextBox();
            this.radButtonOK = new RadButton();
            this.radButtonAnuluj = new RadButton();
            this.SuspendLayout();
            this.radLabel1.Location = new Point(12, 14);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new Size(115, 18);
            this.radLabel1.Text = "Serwer:";
            this.radLabel2.Location = new Point(12, 42);
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Size = new Size(115, 18);
            this.radLabel2.Text = "Baza danych:";
            this.radLabel3.Location = new Point(12, 70);
            this.radLabel3.Name = "radLabel3";
            this.radLabel3.Size = new Size(115, 18);
            this.radLabel3.Text = "Login SQL:";
            this.radLabel4.Location = new Point(12, 98);
            this.radLabel4.Name = "radLabel4";
            this.radLabel4.Size = new Size(115, 18);
            this.radLabel4.Text = "Hasło SQL:";
            this.radLabel5.Location = new Point(12, 160);
            this.radLabel5.Name = "radLabel5";
            this.radLabel5.Size = new Size(115, 18);
            this.radLabel5.Text = "Użytkownik nexo:";
            this.radLabel6.Location = new Point(12, 188);
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Size = new Size(115, 18);
            this.radLabel6.Text = "Hasło użytkownika:";
            this.radTBSerwer.Location = new Point(130, 12);
            this.radTBSerwer.Name = "radTBSerwer";
            this.radTBSerwer.Size = new Size(230, 22);
            this.radTBSerwer.TabIndex = 0;
            this.radTBBaza.Location = new Point(130, 40);
            this.radTBBaza.Name = "radTBBaza";
            this.radTBBaza.Size = new Size(230, 22);
            this.radTBBaza.TabIndex = 1;
            this.radTBLogin.Location = new Point(130, 68);
            this.radTBLogin.Name = "radTBLogin";
            this.radTBLogin.Size = new Size(230, 22);
            this.radTBLogin.TabIndex = 2;
            this.tbHaslo.Location = new Point(130, 96);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.PasswordChar = '*';
            this.tbHaslo.Size = new Size(230, 22);
            this.tbHaslo.TabIndex = 3;
            this.radButtonOdswiez.Location = new Point(130, 124);
            this.radButtonOdswiez.Name = "radButtonOdswiez";
            this.radButtonOdswiez.Size = new Size(230, 24);
            this.radButtonOdswiez.TabIndex = 4;
            this.radButtonOdswiez.Text = "Odczytaj użytkowników";
            this.radButtonOdswiez.Click += new EventHandler(this.radButtonOdswiez_Click);
            this.cbUzytkownik.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbUzytkownik.Location = new Point(130, 158);
            this.cbUzytkownik.Name = "cbUzytkownik";
            this.cbUzytkownik.Size = new Size(230, 22);
            this.cbUzytkownik.TabIndex = 5;
            this.tbHasloUzytkownika.Location = new Point(130, 186);
            this.tbHasloUzytkownika.Name = "tbHasloUzytkownika";
            this.tbHasloUzytkownika.PasswordChar = '*';
            this.tbHasloUzytkownika.Size = new Size(230, 22);
            this.tbHasloUzytkownika.TabIndex = 6;
            this.radButtonOK.Location = new Point(170, 226);
            this.radButtonOK.Name = "radButtonOK";
            this.radButtonOK.Size = new Size(90, 26);
            this.radButtonOK.TabIndex = 7;
            this.radButtonOK.Text = "OK";
            this.radButtonOK.Click += new EventHandler(this.radButtonOK_Click);
            this.radButtonAnuluj.Location = new Point(270, 226);
            this.radButtonAnuluj.Name = "radButtonAnuluj";
            this.radButtonAnuluj.Size = new Size(90, 26);
            this.radButtonAnuluj.TabIndex = 8;
            this.radButtonAnuluj.Text = "Anuluj";
            this.radButtonAnuluj.Click += new EventHandler(this.radButtonAnuluj_Click);
            this.ClientSize = new Size(372, 264);
            this.Controls.AddRange(new Control[] { this.radLabel1, this.radLabel2, this.radLabel3, this.radLabel4, this.radLabel5, this.radLabel6,
                this.radTBSerwer, this.radTBBaza, this.radTBLogin, this.tbHaslo, this.radButtonOdswiez, this.cbUzytkownik,
                this.tbHasloUzytkownika, this.radButtonOK, this.radButtonAnuluj });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ParametryPolaczeniaNexo";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Połączenie z bazą nexo";
            this.ResumeLayout(false);
        }
    }
}
