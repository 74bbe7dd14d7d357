/*
 * Lets an operator pick a user from a read-only, single-row grid and change that user's type,
 * active state, email or password. The type combo is bound in the constructor before the grid
 * first loads. Selecting a row copies its EMAIL and TIPO USUARIO cells into the editors. Every
 * action starts from RutSeleccionado, which yields null after an error message when no row is
 * selected. Type, deactivation and email changes reload the grid on success, while a password
 * change clears both password boxes instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Funciones.Usuarios
{
    /// <summary>
    /// Lists the users and changes the selected one: its type, its state, its email and its
    /// password. Each button writes at once and reloads the list.
    /// </summary>
    public class FrmUsuarioModificar : Form
    {
        private IContainer components;
        private CheckBox chkSoloActivos;
        private DataGridView dgv;
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox cboTipoUsuario;
        private Button btnTipo;
        private Button btnDesactivar;
        private Label label2;
        private TextBox txtEmail;
        private Button btnEmail;
        private Label label3;
        private TextBox txtPassword;
        private Label label4;
        private TextBox txtPassword2;
        private Button btnPassword;

        public FrmUsuarioModificar()
        {
            InitializeComponent();
            cboTipoUsuario.DisplayMember = "descripcion";
            cboTipoUsuario.ValueMember = "id";
            // dgv_SelectionChanged finds the row's type by its descripcion text in this combo, so
            // the combo is bound before RecargarGrilla first fills the grid.
            cboTipoUsuario.DataSource = CentroVentas.Clases.Usuarios.GetTipoUsuarioComboBox().Tables["TipoUsuarios"];
            RecargarGrilla();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var alternatingStyle = new DataGridViewCellStyle();
            chkSoloActivos = new CheckBox();
            dgv = new DataGridView();
            groupBox1 = new GroupBox();
            label1 = new Label();
            cboTipoUsuario = new ComboBox();
            btnTipo = new Button();
            btnDesactivar = new Button();
            label2 = new Label();
            txtEmail = new TextBox();
            btnEmail = new Button();
            label3 = new Label();
            txtPassword = new TextBox();
            label4 = new Label();
            txtPassword2 = new TextBox();
            btnPassword = new Button();
            ((ISupportInitialize)dgv).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // chkSoloActivos
            chkSoloActivos.AutoSize = true;
            chkSoloActivos.Checked = true;
            chkSoloActivos.CheckState = CheckState.Checked;
            chkSoloActivos.Location = new Point(12, 12);
            chkSoloActivos.Name = "chkSoloActivos";
            chkSoloActivos.Size = new Size(103, 17);
            chkSoloActivos.TabIndex = 0;
            chkSoloActivos.Text = "Ver solo activos";
            chkSoloActivos.UseVisualStyleBackColor = true;
            chkSoloActivos.CheckedChanged += chkSoloActivos_CheckedChanged;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(224, 224, 224);
            dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 35);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(660, 220);
            dgv.TabIndex = 1;
            dgv.SelectionChanged += dgv_SelectionChanged;
            // groupBox1
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(cboTipoUsuario);
            groupBox1.Controls.Add(btnTipo);
            groupBox1.Controls.Add(btnDesactivar);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtEmail);
            groupBox1.Controls.Add(btnEmail);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtPassword);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtPassword2);
            groupBox1.Controls.Add(btnPassword);
            groupBox1.Location = new Point(12, 261);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(660, 132);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            groupBox1.Text = "Usuario seleccionado";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(6, 25);
            label1.Name = "label1";
            label1.Size = new Size(82, 13);
            label1.TabIndex = 0;
            label1.Text = "Tipo de usuario:";
            // cboTipoUsuario
            cboTipoUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTipoUsuario.Location = new Point(120, 22);
            cboTipoUsuario.Name = "cboTipoUsuario";
            cboTipoUsuario.Size = new Size(200, 21);
            cboTipoUsuario.TabIndex = 1;
            // btnTipo
            btnTipo.Location = new Point(326, 21);
            btnTipo.Name = "btnTipo";
            btnTipo.Size = new Size(150, 23);
            btnTipo.TabIndex = 2;
            btnTipo.Text = "Cambiar tipo";
            btnTipo.UseVisualStyleBackColor = true;
            btnTipo.Click += btnTipo_Click;
            // btnDesactivar
            btnDesactivar.Location = new Point(500, 21);
            btnDesactivar.Name = "btnDesactivar";
            btnDesactivar.Size = new Size(150, 23);
            btnDesactivar.TabIndex = 3;
            btnDesactivar.Text = "Desactivar usuario";
            btnDesactivar.UseVisualStyleBackColor = true;
            btnDesactivar.Click += btnDesactivar_Click;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(6, 54);
            label2.Name = "label2";
            label2.Size = new Size(35, 13);
            label2.TabIndex = 4;
            label2.Text = "Email:";
            // txtEmail
            txtEmail.Location = new Point(120, 51);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(200, 20);
            txtEmail.TabIndex = 5;
            // btnEmail
            btnEmail.Location = new Point(326, 49);
            btnEmail.Name = "btnEmail";
            btnEmail.Size = new Size(150, 23);
            btnEmail.TabIndex = 6;
            btnEmail.Text = "Cambiar email";
            btnEmail.UseVisualStyleBackColor = true;
            btnEmail.Click += btnEmail_Click;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 83);
            label3.Name = "label3";
            label3.Size = new Size(64, 13);
            label3.TabIndex = 7;
            label3.Text = "Contraseña:";
            // txtPassword
            txtPassword.Location = new Point(120, 80);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(200, 20);
            txtPassword.TabIndex = 8;
            txtPassword.UseSystemPasswordChar = true;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(6, 109);
            label4.Name = "label4";
            label4.Size = new Size(108, 13);
            label4.TabIndex = 9;
            label4.Text = "Repetir contraseña:";
            // txtPassword2
            txtPassword2.Location = new Point(120, 106);
            txtPassword2.Name = "txtPassword2";
            txtPassword2.Size = new Size(200, 20);
            txtPassword2.TabIndex = 10;
            txtPassword2.UseSystemPasswordChar = true;
            // btnPassword
            btnPassword.Location = new Point(326, 104);
            btnPassword.Name = "btnPassword";
            btnPassword.Size = new Size(150, 23);
            btnPassword.TabIndex = 11;
            btnPassword.Text = "Cambiar contraseña";
            btnPassword.UseVisualStyleBackColor = true;
            btnPassword.Click += btnPassword_Click;
            // FrmUsuarioModificar
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(684, 405);
            Controls.Add(groupBox1);
            Controls.Add(dgv);
            Controls.Add(chkSoloActivos);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmUsuarioModificar";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Modificar usuarios";
            ((ISupportInitialize)dgv).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private void RecargarGrilla()
        {
            // The checkbox state is passed on each reload, and the grid shows the usuarios table
            // of the returned set.
            dgv.DataSource = CentroVentas.Clases.Usuarios.GetListarUsuarios(chkSoloActivos.Checked);
            dgv.DataMember = "usuarios";
            // The ID column is hidden after every rebind, since binding a new source generates the
            // columns again.
            dgv.Columns["ID"].Visible = false;
        }

        private void chkSoloActivos_CheckedChanged(object sender, EventArgs e)
        {
            RecargarGrilla();
        }

        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            if (dgv.SelectedRows.Count != 0)
            {
                // ToString on a DBNull email gives an empty string, which clears the box.
                txtEmail.Text = dgv.SelectedRows[0].Cells["EMAIL"].Value.ToString();
                // FindStringExact returns -1 when the row's type text matches no item, and setting
                // SelectedIndex to -1 leaves the combo with no selection.
                cboTipoUsuario.SelectedIndex = cboTipoUsuario.FindStringExact(dgv.SelectedRows[0].Cells["TIPO USUARIO"].Value.ToString());
            }
        }

        /// <summary>
        /// The RUT of the selected row, or null after telling the user that none is selected.
        /// </summary>
        private string RutSeleccionado()
        {
            if (dgv.SelectedRows.Count == 0)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No ha seleccionado usuario.", 61);
                return null;
            }
            // The RUT cell, not the hidden ID, is what the write methods receive.
            return dgv.SelectedRows[0].Cells["RUT"].Value.ToString();
        }

        private void btnTipo_Click(object sender, EventArgs e)
        {
            var rut = RutSeleccionado();
            // The && stops at a null RUT, so nothing is written when no row is selected.
            // SelectedValue is the id column of the chosen type.
            if (rut != null && CentroVentas.Clases.Usuarios.ModificarUsuario(rut, Convert.ToInt32(cboTipoUsuario.SelectedValue)))
            {
                Utilidades.mensaje(TipoMensaje.OK, "Usuario modificado.", 62);
                RecargarGrilla();
            }
        }

        private void btnDesactivar_Click(object sender, EventArgs e)
        {
            var rut = RutSeleccionado();
            // With "Ver solo activos" checked, the reload after a successful deactivation drops
            // the user from the list.
            if (rut != null && CentroVentas.Clases.Usuarios.DesactivarUsuario(rut))
            {
                Utilidades.mensaje(TipoMensaje.OK, "Usuario desactivado.", 63);
                RecargarGrilla();
            }
        }

        private void btnEmail_Click(object sender, EventArgs e)
        {
            var rut = RutSeleccionado();
            if (rut == null)
            {
                return;
            }
            try
            {
                // The email is written through the Email setter of a freshly loaded Usuarios. Any
                // exception is shown with its own message, and the grid reloads only on success.
                new CentroVentas.Clases.Usuarios(rut).Email = txtEmail.Text;
                Utilidades.mensaje(TipoMensaje.OK, "Usuario modificado.", 62);
                RecargarGrilla();
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 64);
            }
        }

        private void btnPassword_Click(object sender, EventArgs e)
        {
            var rut = RutSeleccionado();
            if (rut == null)
            {
                return;
            }
            // The two boxes must match exactly, and two empty boxes also pass. The setter receives
            // the typed text.
            if (txtPassword.Text != txtPassword2.Text)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Las contraseñas no coinciden.", 53);
                return;
            }
            try
            {
                new CentroVentas.Clases.Usuarios(rut).Password = txtPassword.Text;
                Utilidades.mensaje(TipoMensaje.OK, "Contraseña modificada.", 65);
                // Both boxes are cleared only after a successful write, so a failed attempt keeps
                // what was typed.
                txtPassword.Clear();
                txtPassword2.Clear();
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 64);
            }
        }
    }
}
