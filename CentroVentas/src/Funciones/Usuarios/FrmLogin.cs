/*
 * Shows a fixed login dialog whose Aceptar handler checks, in order, that the typed RUT exists as
 * a user, that the stored Password equals the value generarClaveSHA512 returns for the typed
 * password, and that the user is active. Only when all three pass does it keep the RUT in usuario
 * and return OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Funciones.Usuarios
{
    /// <summary>
    /// Modal login. Returns OK with usuario set to the RUT only when the user exists, the password
    /// matches and the user is active; otherwise a message is shown and the dialog stays open.
    /// </summary>
    public class FrmLogin : Form
    {
        /// <summary>
        /// RUT of the user who logged in; FrmPrincipal reads it after OK.
        /// </summary>
        public string usuario;

        private Label label1;
        private TextBox txtRut;
        private Label label2;
        private TextBox txtPassword;
        private Button btnAceptar;
        private Button btnCancelar;

        public FrmLogin()
        {
            InitializeComponent();
            // Inside this namespace the bare name Usuarios is the namespace, so the class is named
            // in full.
            CentroVentas.Clases.Usuarios.GetUsuariosTextBox(txtRut);
        }

        /// <summary>
        /// AcceptButton makes Enter run btnAceptar_Click, and CancelButton with btnCancelar's
        /// DialogResult makes Escape or Cancelar close the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            txtRut = new TextBox();
            label2 = new Label();
            txtPassword = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(27, 13);
            label1.TabIndex = 0;
            label1.Text = "Rut:";
            // txtRut
            txtRut.Location = new Point(90, 12);
            txtRut.MaxLength = 12;
            txtRut.Name = "txtRut";
            txtRut.Size = new Size(160, 20);
            txtRut.TabIndex = 1;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Size = new Size(64, 13);
            label2.TabIndex = 2;
            label2.Text = "Contraseña:";
            // txtPassword
            txtPassword.Location = new Point(90, 38);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(160, 20);
            txtPassword.TabIndex = 3;
            // btnAceptar
            btnAceptar.Location = new Point(94, 70);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 23);
            btnAceptar.TabIndex = 4;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // btnCancelar
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(175, 70);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 23);
            btnCancelar.TabIndex = 5;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            // FrmLogin
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new Size(262, 105);
            Controls.Add(label1);
            Controls.Add(txtRut);
            Controls.Add(label2);
            Controls.Add(txtPassword);
            Controls.Add(btnAceptar);
            Controls.Add(btnCancelar);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmLogin";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Login";
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The check comes before the Usuarios constructor runs, so no user is loaded for an
            // unknown RUT.
            if (!CentroVentas.Clases.Usuarios.ExisteUsuario(txtRut.Text))
            {
                // An unknown RUT gets the same text as a wrong password, so the two failures look
                // alike.
                Utilidades.mensaje(TipoMensaje.ERROR, "Usuario o contraseña erroneos.", 41);
                return;
            }
            var usr = new CentroVentas.Clases.Usuarios(txtRut.Text);
            // The stored value is compared with the hash of the typed text, not with the text
            // itself.
            if (usr.Password != Seguridad.generarClaveSHA512(txtPassword.Text))
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Usuario o contraseña erroneos.", 41);
            }
            else if (!usr.Activo)
            {
                // The active state is checked only after the password matches, so an inactive user
                // with a wrong password sees the generic error.
                Utilidades.mensaje(TipoMensaje.ERROR, "El usuario no tiene acceso a la aplicación.", 42);
            }
            else
            {
                usuario = txtRut.Text;
                // Setting DialogResult on a modal form closes it, and ShowDialog returns OK to the
                // caller.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
