/*
 * Collects a new user's RUT, name, password typed twice, email and type, and creates the user when
 * Aceptar is clicked or Enter is pressed. The type combo is bound in the constructor to the
 * TipoUsuarios table, with id as the value passed to CrearUsuario. Validation runs as a chain in
 * which the first failing check shows its message and stops: RUT validity, an existing RUT, then
 * password match. On success the form shows a confirmation and closes.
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
    /// Adds a user. CrearUsuario stores the password hashed and creates the user's permisos rows,
    /// all denied.
    /// </summary>
    public class FunUsuariosAgregar : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtRut;
        private Label label2;
        private TextBox txtNombre;
        private Label label3;
        private TextBox txtPassword;
        private Label label4;
        private TextBox txtPassword2;
        private Label label5;
        private TextBox txtEmail;
        private Label label6;
        private ComboBox cboTipoUsuario;
        private Button btnAceptar;

        public FunUsuariosAgregar()
        {
            InitializeComponent();
            cboTipoUsuario.DisplayMember = "descripcion";
            cboTipoUsuario.ValueMember = "id";
            cboTipoUsuario.DataSource = CentroVentas.Clases.Usuarios.GetTipoUsuarioComboBox().Tables["TipoUsuarios"];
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
            groupBox1 = new GroupBox();
            label1 = new Label();
            txtRut = new TextBox();
            label2 = new Label();
            txtNombre = new TextBox();
            label3 = new Label();
            txtPassword = new TextBox();
            label4 = new Label();
            txtPassword2 = new TextBox();
            label5 = new Label();
            txtEmail = new TextBox();
            label6 = new Label();
            cboTipoUsuario = new ComboBox();
            btnAceptar = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // groupBox1
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtRut);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtNombre);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtPassword);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtPassword2);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(txtEmail);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(cboTipoUsuario);
            groupBox1.Location = new Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(360, 184);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Usuario";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(6, 25);
            label1.Name = "label1";
            label1.Size = new Size(27, 13);
            label1.TabIndex = 0;
            label1.Text = "Rut:";
            // txtRut
            txtRut.Location = new Point(120, 22);
            txtRut.MaxLength = 12;
            txtRut.Name = "txtRut";
            txtRut.Size = new Size(123, 20);
            txtRut.TabIndex = 1;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(6, 51);
            label2.Name = "label2";
            label2.Size = new Size(47, 13);
            label2.TabIndex = 2;
            label2.Text = "Nombre:";
            // txtNombre
            txtNombre.Location = new Point(120, 48);
            txtNombre.Name = "txtNombre";
            txtNombre.Size = new Size(230, 20);
            txtNombre.TabIndex = 3;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 77);
            label3.Name = "label3";
            label3.Size = new Size(64, 13);
            label3.TabIndex = 4;
            label3.Text = "Contraseña:";
            // txtPassword
            txtPassword.Location = new Point(120, 74);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new Size(160, 20);
            txtPassword.TabIndex = 5;
            txtPassword.UseSystemPasswordChar = true;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(6, 103);
            label4.Name = "label4";
            label4.Size = new Size(108, 13);
            label4.TabIndex = 6;
            label4.Text = "Repetir contraseña:";
            // txtPassword2
            txtPassword2.Location = new Point(120, 100);
            txtPassword2.Name = "txtPassword2";
            txtPassword2.Size = new Size(160, 20);
            txtPassword2.TabIndex = 7;
            txtPassword2.UseSystemPasswordChar = true;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(6, 129);
            label5.Name = "label5";
            label5.Size = new Size(35, 13);
            label5.TabIndex = 8;
            label5.Text = "Email:";
            // txtEmail
            txtEmail.Location = new Point(120, 126);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(230, 20);
            txtEmail.TabIndex = 9;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(6, 155);
            label6.Name = "label6";
            label6.Size = new Size(82, 13);
            label6.TabIndex = 10;
            label6.Text = "Tipo de usuario:";
            // cboTipoUsuario
            cboTipoUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTipoUsuario.Location = new Point(120, 152);
            cboTipoUsuario.Name = "cboTipoUsuario";
            cboTipoUsuario.Size = new Size(160, 21);
            cboTipoUsuario.TabIndex = 11;
            // btnAceptar
            btnAceptar.Location = new Point(222, 193);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(150, 23);
            btnAceptar.TabIndex = 1;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // FunUsuariosAgregar
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 228);
            Controls.Add(btnAceptar);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FunUsuariosAgregar";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Agregar usuario";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// The RUT is stored without dots; the form closes once the user is created.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // For example, 12.345.678-5 becomes 12345678-5, and the validity check, the existence
            // check and creation all use that same text. Hyphens are kept.
            var rut = txtRut.Text.Replace(".", "");
            if (!RUT.Valido(rut))
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Rut no válido.", 51);
            }
            else if (CentroVentas.Clases.Usuarios.ExisteUsuario(rut))
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "El usuario ya existe.", 52);
            }
            else if (txtPassword.Text != txtPassword2.Text)
            {
                // Two empty boxes count as matching, so an empty password reaches CrearUsuario.
                Utilidades.mensaje(TipoMensaje.ERROR, "Las contraseñas no coinciden.", 53);
            }
            else if (CentroVentas.Clases.Usuarios.CrearUsuario(rut, txtNombre.Text, txtPassword.Text, txtEmail.Text,
                                                               Convert.ToInt32(cboTipoUsuario.SelectedValue)))
            {
                // This message and the closing happen only when CrearUsuario returns true. On
                // false, the form stays open with its inputs and shows no message from here.
                Utilidades.mensaje(TipoMensaje.OK, "Usuario creado.", 54);
                Close();
            }
        }
    }
}
