/*
 * A supplier maintenance window. A grid lists the suppliers, filtered by the search text and the
 * inactive check, and reloads on every change to either. Selecting a row loads that supplier by
 * its hidden ID into the boxes. Nuevo clears the boxes. Crear validates the RUT, rejects
 * duplicates and inserts a new supplier. Modificar reloads the selected supplier and assigns the
 * edited boxes to its properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Funciones.Proveedores
{
    /// <summary>
    /// Lists the suppliers, creates a new one from the boxes and writes the boxes back to the
    /// selected one through the Proveedores property setters. RUT, commune and note are only
    /// taken on creation; the class has no setters for them.
    /// </summary>
    public class FrmProveedores : Form
    {
        private int _idUsuario;

        private IContainer components;
        private Label label1;
        private TextBox txtBuscar;
        private CheckBox chkInactivos;
        private DataGridView dgv;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox txtRut;
        private Label label3;
        private TextBox txtNombre;
        private Label label4;
        private TextBox txtGiro;
        private Label label5;
        private TextBox txtContacto;
        private Label label6;
        private TextBox txtTelefono;
        private Label label7;
        private TextBox txtEmail;
        private Label label8;
        private TextBox txtDireccion1;
        private Label label9;
        private TextBox txtDireccion2;
        private Label label10;
        private ComboBox cboComuna;
        private Label label11;
        private TextBox txtNota;
        private Button btnNuevo;
        private Button btnCrear;
        private Button btnModificar;

        public FrmProveedores(int idUsuario)
        {
            _idUsuario = idUsuario;
            InitializeComponent();
            // DisplayMember and ValueMember are set before DataSource, so the items bind showing
            // names and carrying ids from the start.
            cboComuna.DisplayMember = "nombre";
            cboComuna.ValueMember = "id";
            cboComuna.DataSource = CentroVentas.Clases.Funciones.Proveedores.GetComunas().Tables["comunas"];
            // The first load happens here, after the combo is bound, so a selection raised by the
            // new rows can place a commune.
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
            label1 = new Label();
            txtBuscar = new TextBox();
            chkInactivos = new CheckBox();
            dgv = new DataGridView();
            groupBox1 = new GroupBox();
            label2 = new Label();
            txtRut = new TextBox();
            label3 = new Label();
            txtNombre = new TextBox();
            label4 = new Label();
            txtGiro = new TextBox();
            label5 = new Label();
            txtContacto = new TextBox();
            label6 = new Label();
            txtTelefono = new TextBox();
            label7 = new Label();
            txtEmail = new TextBox();
            label8 = new Label();
            txtDireccion1 = new TextBox();
            label9 = new Label();
            txtDireccion2 = new TextBox();
            label10 = new Label();
            cboComuna = new ComboBox();
            label11 = new Label();
            txtNota = new TextBox();
            btnNuevo = new Button();
            btnCrear = new Button();
            btnModificar = new Button();
            ((ISupportInitialize)dgv).BeginInit();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(43, 13);
            label1.TabIndex = 0;
            label1.Text = "Buscar:";
            // txtBuscar
            txtBuscar.Location = new Point(61, 12);
            txtBuscar.Name = "txtBuscar";
            txtBuscar.Size = new Size(250, 20);
            txtBuscar.TabIndex = 1;
            txtBuscar.TextChanged += txtBuscar_TextChanged;
            // chkInactivos
            chkInactivos.AutoSize = true;
            chkInactivos.Location = new Point(330, 14);
            chkInactivos.Name = "chkInactivos";
            chkInactivos.Size = new Size(144, 17);
            chkInactivos.TabIndex = 2;
            chkInactivos.Text = "Ver proveedores inactivos";
            chkInactivos.UseVisualStyleBackColor = true;
            chkInactivos.CheckedChanged += chkInactivos_CheckedChanged;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(224, 224, 224);
            dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 38);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(760, 220);
            dgv.TabIndex = 3;
            dgv.SelectionChanged += dgv_SelectionChanged;
            // groupBox1
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtRut);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtNombre);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtGiro);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(txtContacto);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(txtTelefono);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(txtEmail);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(txtDireccion1);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(txtDireccion2);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(cboComuna);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(txtNota);
            groupBox1.Location = new Point(12, 264);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(760, 184);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Datos del proveedor";
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(6, 25);
            label2.Name = "label2";
            label2.Size = new Size(27, 13);
            label2.TabIndex = 0;
            label2.Text = "Rut:";
            // txtRut
            txtRut.Location = new Point(80, 22);
            txtRut.MaxLength = 12;
            txtRut.Name = "txtRut";
            txtRut.Size = new Size(123, 20);
            txtRut.TabIndex = 1;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 51);
            label3.Name = "label3";
            label3.Size = new Size(47, 13);
            label3.TabIndex = 2;
            label3.Text = "Nombre:";
            // txtNombre
            txtNombre.Location = new Point(80, 48);
            txtNombre.Name = "txtNombre";
            txtNombre.Size = new Size(280, 20);
            txtNombre.TabIndex = 3;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(6, 77);
            label4.Name = "label4";
            label4.Size = new Size(29, 13);
            label4.TabIndex = 4;
            label4.Text = "Giro:";
            // txtGiro
            txtGiro.Location = new Point(80, 74);
            txtGiro.Name = "txtGiro";
            txtGiro.Size = new Size(280, 20);
            txtGiro.TabIndex = 5;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(6, 103);
            label5.Name = "label5";
            label5.Size = new Size(53, 13);
            label5.TabIndex = 6;
            label5.Text = "Contacto:";
            // txtContacto
            txtContacto.Location = new Point(80, 100);
            txtContacto.Name = "txtContacto";
            txtContacto.Size = new Size(280, 20);
            txtContacto.TabIndex = 7;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(6, 129);
            label6.Name = "label6";
            label6.Size = new Size(52, 13);
            label6.TabIndex = 8;
            label6.Text = "Teléfono:";
            // txtTelefono
            txtTelefono.Location = new Point(80, 126);
            txtTelefono.Name = "txtTelefono";
            txtTelefono.Size = new Size(160, 20);
            txtTelefono.TabIndex = 9;
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(6, 155);
            label7.Name = "label7";
            label7.Size = new Size(35, 13);
            label7.TabIndex = 10;
            label7.Text = "Email:";
            // txtEmail
            txtEmail.Location = new Point(80, 152);
            txtEmail.Name = "txtEmail";
            txtEmail.Size = new Size(280, 20);
            txtEmail.TabIndex = 11;
            // label8
            label8.AutoSize = true;
            label8.Location = new Point(384, 25);
            label8.Name = "label8";
            label8.Size = new Size(64, 13);
            label8.TabIndex = 12;
            label8.Text = "Dirección 1:";
            // txtDireccion1
            txtDireccion1.Location = new Point(464, 22);
            txtDireccion1.Name = "txtDireccion1";
            txtDireccion1.Size = new Size(280, 20);
            txtDireccion1.TabIndex = 13;
            // label9
            label9.AutoSize = true;
            label9.Location = new Point(384, 51);
            label9.Name = "label9";
            label9.Size = new Size(64, 13);
            label9.TabIndex = 14;
            label9.Text = "Dirección 2:";
            // txtDireccion2
            txtDireccion2.Location = new Point(464, 48);
            txtDireccion2.Name = "txtDireccion2";
            txtDireccion2.Size = new Size(280, 20);
            txtDireccion2.TabIndex = 15;
            // label10
            label10.AutoSize = true;
            label10.Location = new Point(384, 77);
            label10.Name = "label10";
            label10.Size = new Size(49, 13);
            label10.TabIndex = 16;
            label10.Text = "Comuna:";
            // cboComuna
            cboComuna.DropDownStyle = ComboBoxStyle.DropDownList;
            cboComuna.Location = new Point(464, 74);
            cboComuna.Name = "cboComuna";
            cboComuna.Size = new Size(200, 21);
            cboComuna.TabIndex = 17;
            // label11
            label11.AutoSize = true;
            label11.Location = new Point(384, 103);
            label11.Name = "label11";
            label11.Size = new Size(33, 13);
            label11.TabIndex = 18;
            label11.Text = "Nota:";
            // txtNota
            txtNota.Location = new Point(464, 100);
            txtNota.MaxLength = 1000;
            txtNota.Multiline = true;
            txtNota.Name = "txtNota";
            txtNota.Size = new Size(280, 72);
            txtNota.TabIndex = 19;
            // btnNuevo
            btnNuevo.Location = new Point(12, 457);
            btnNuevo.Name = "btnNuevo";
            btnNuevo.Size = new Size(150, 23);
            btnNuevo.TabIndex = 5;
            btnNuevo.Text = "Nuevo";
            btnNuevo.UseVisualStyleBackColor = true;
            btnNuevo.Click += btnNuevo_Click;
            // btnCrear
            btnCrear.Location = new Point(466, 457);
            btnCrear.Name = "btnCrear";
            btnCrear.Size = new Size(150, 23);
            btnCrear.TabIndex = 6;
            btnCrear.Text = "Crear proveedor";
            btnCrear.UseVisualStyleBackColor = true;
            btnCrear.Click += btnCrear_Click;
            // btnModificar
            btnModificar.Location = new Point(622, 457);
            btnModificar.Name = "btnModificar";
            btnModificar.Size = new Size(150, 23);
            btnModificar.TabIndex = 7;
            btnModificar.Text = "Modificar proveedor";
            btnModificar.UseVisualStyleBackColor = true;
            btnModificar.Click += btnModificar_Click;
            // FrmProveedores
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 492);
            Controls.Add(btnModificar);
            Controls.Add(btnCrear);
            Controls.Add(btnNuevo);
            Controls.Add(groupBox1);
            Controls.Add(dgv);
            Controls.Add(chkInactivos);
            Controls.Add(txtBuscar);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmProveedores";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Administracion de proveedores";
            ((ISupportInitialize)dgv).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// With the check on, inactive suppliers are listed too, with their Estado column.
        /// </summary>
        private void RecargarGrilla()
        {
            dgv.DataSource = CentroVentas.Clases.Funciones.Proveedores.GetListaProveedores(!chkInactivos.Checked, chkInactivos.Checked, txtBuscar.Text);
            dgv.DataMember = "proveedores";
            // ID is hidden but kept, because the selection and Modificar handlers read the
            // supplier id from that cell.
            dgv.Columns["ID"].Visible = false;
        }

        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            RecargarGrilla();
        }

        private void chkInactivos_CheckedChanged(object sender, EventArgs e)
        {
            RecargarGrilla();
        }

        /// <summary>
        /// Fills the boxes from the selected supplier, so Modificar writes back what is shown.
        /// </summary>
        private void dgv_SelectionChanged(object sender, EventArgs e)
        {
            // ClearSelection in Nuevo raises this event with no rows selected. Returning here
            // keeps the boxes empty.
            if (dgv.SelectedRows.Count == 0)
            {
                return;
            }
            try
            {
                var prov = new CentroVentas.Clases.Funciones.Proveedores(Convert.ToInt32(dgv.SelectedRows[0].Cells["ID"].Value));
                txtRut.Text = prov.Rut;
                txtNombre.Text = prov.Nombre;
                txtGiro.Text = prov.Giro;
                txtContacto.Text = prov.Contacto;
                txtTelefono.Text = prov.Telefono;
                txtEmail.Text = prov.Email;
                txtDireccion1.Text = prov.Direccion1;
                txtDireccion2.Text = prov.Direccion2;
                // FindStringExact returns -1 when no name matches, and index -1 leaves the combo
                // with no selection.
                cboComuna.SelectedIndex = cboComuna.FindStringExact(prov.Ciudad);
                // The note box is emptied rather than filled, so its text is only used when
                // creating.
                txtNota.Clear();
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 41);
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            // The selection is cleared first so the boxes are not refilled. The combo keeps its
            // last commune.
            dgv.ClearSelection();
            txtRut.Clear();
            txtNombre.Clear();
            txtGiro.Clear();
            txtContacto.Clear();
            txtTelefono.Clear();
            txtEmail.Clear();
            txtDireccion1.Clear();
            txtDireccion2.Clear();
            txtNota.Clear();
            txtRut.Focus();
        }

        /// <summary>
        /// The RUT is stored without dots, as ExisteProveedor compares it.
        /// </summary>
        private void btnCrear_Click(object sender, EventArgs e)
        {
            // Validity is checked first, so ExisteProveedor only ever receives a RUT that passed
            // RUT.Valido.
            if (!RUT.Valido(txtRut.Text))
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Rut no válido.", 42);
            }
            else if (CentroVentas.Clases.Funciones.Proveedores.ExisteProveedor(txtRut.Text))
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "El proveedor ya existe.", 43);
            }
            else if (CentroVentas.Clases.Funciones.Proveedores.CrearProovedor(txtRut.Text.Replace(".", ""), txtNombre.Text, txtGiro.Text,
                                                                             txtContacto.Text, txtTelefono.Text, txtDireccion1.Text,
                                                                             txtDireccion2.Text, txtEmail.Text,
                                                                             Convert.ToInt32(cboComuna.SelectedValue), txtNota.Text))
            {
                Utilidades.mensaje(TipoMensaje.OK, "Proveedor creado.", 44);
                RecargarGrilla();
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (dgv.SelectedRows.Count == 0)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No ha seleccionado proveedor.", 45);
                return;
            }
            try
            {
                // The supplier is reloaded by id, so the writes go to the row selected now,
                // whatever the boxes were loaded from.
                var prov = new CentroVentas.Clases.Funciones.Proveedores(Convert.ToInt32(dgv.SelectedRows[0].Cells["ID"].Value));
                prov.Nombre = txtNombre.Text;
                prov.Giro = txtGiro.Text;
                prov.Contacto = txtContacto.Text;
                prov.Telefono = txtTelefono.Text;
                prov.Email = txtEmail.Text;
                prov.Direccion1 = txtDireccion1.Text;
                prov.Direccion2 = txtDireccion2.Text;
                // A throw from any setter skips the remaining setters and this message, and the
                // error is shown instead.
                Utilidades.mensaje(TipoMensaje.OK, "Proveedor modificado.", 46);
                RecargarGrilla();
            }
            catch (Exception ex)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 47);
            }
        }
    }
}
