/*
 * Looks up a purchase order by code, fills the read-only header fields, the detail grid and the
 * total, and lets the user confirm the order. btnBuscar_Click loads the order into the compra
 * field. btnConfirmar_Click and MostrarEstado both read that field, so a search must succeed
 * before confirming does anything. Results and errors are reported through Utilidades.mensaje.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases.Funciones;
using CentroVentas.Clases.Utiles;
using DrasaNo.Class.Core;

namespace CentroVentas.Funciones.Compras
{
    /// <summary>
    /// Finds a purchase order by its code, shows its header and lines, and confirms it when it is
    /// still pending.
    /// </summary>
    public class FrmConfirmarOrdenDeCompra : Form
    {
        private int _idUsuario;
        /// <summary>
        /// The order last found; null until a code is found.
        /// </summary>
        private Compra compra;

        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtCodigo;
        private Button btnBuscar;
        private Label label2;
        private TextBox txtProveedor;
        private Label label3;
        private TextBox txtFecha;
        private Label label4;
        private TextBox txtComprador;
        private Label label5;
        private TextBox txtEstado;
        private Label label6;
        private TextBox txtComentarios;
        private DataGridView dgv;
        private Label label7;
        private TextBox txtTotal;
        private Button btnConfirmar;

        public FrmConfirmarOrdenDeCompra(int idUsuario)
        {
            _idUsuario = idUsuario;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            label1 = new Label();
            txtCodigo = new TextBox();
            btnBuscar = new Button();
            label2 = new Label();
            txtProveedor = new TextBox();
            label3 = new Label();
            txtFecha = new TextBox();
            label4 = new Label();
            txtComprador = new TextBox();
            label5 = new Label();
            txtEstado = new TextBox();
            label6 = new Label();
            txtComentarios = new TextBox();
            dgv = new DataGridView();
            label7 = new Label();
            txtTotal = new TextBox();
            btnConfirmar = new Button();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // groupBox1
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtCodigo);
            groupBox1.Controls.Add(btnBuscar);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtProveedor);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtFecha);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtComprador);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(txtEstado);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(txtComentarios);
            groupBox1.Location = new Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(600, 150);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Orden de compra";
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(6, 22);
            label1.Name = "label1";
            label1.Size = new Size(43, 13);
            label1.TabIndex = 0;
            label1.Text = "Código:";
            // txtCodigo
            txtCodigo.Location = new Point(80, 19);
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new Size(123, 20);
            txtCodigo.TabIndex = 1;
            // btnBuscar
            btnBuscar.Location = new Point(209, 17);
            btnBuscar.Name = "btnBuscar";
            btnBuscar.Size = new Size(75, 23);
            btnBuscar.TabIndex = 2;
            btnBuscar.Text = "Buscar";
            btnBuscar.UseVisualStyleBackColor = true;
            btnBuscar.Click += btnBuscar_Click;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(6, 48);
            label2.Name = "label2";
            label2.Size = new Size(59, 13);
            label2.TabIndex = 3;
            label2.Text = "Proveedor:";
            // txtProveedor
            txtProveedor.Location = new Point(80, 45);
            txtProveedor.Name = "txtProveedor";
            txtProveedor.ReadOnly = true;
            txtProveedor.Size = new Size(514, 20);
            txtProveedor.TabIndex = 4;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 74);
            label3.Name = "label3";
            label3.Size = new Size(40, 13);
            label3.TabIndex = 5;
            label3.Text = "Fecha:";
            // txtFecha
            txtFecha.Location = new Point(80, 71);
            txtFecha.Name = "txtFecha";
            txtFecha.ReadOnly = true;
            txtFecha.Size = new Size(204, 20);
            txtFecha.TabIndex = 6;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(300, 74);
            label4.Name = "label4";
            label4.Size = new Size(61, 13);
            label4.TabIndex = 7;
            label4.Text = "Comprador:";
            // txtComprador
            txtComprador.Location = new Point(367, 71);
            txtComprador.Name = "txtComprador";
            txtComprador.ReadOnly = true;
            txtComprador.Size = new Size(227, 20);
            txtComprador.TabIndex = 8;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(300, 22);
            label5.Name = "label5";
            label5.Size = new Size(43, 13);
            label5.TabIndex = 9;
            label5.Text = "Estado:";
            // txtEstado
            txtEstado.Location = new Point(367, 19);
            txtEstado.Name = "txtEstado";
            txtEstado.ReadOnly = true;
            txtEstado.Size = new Size(227, 20);
            txtEstado.TabIndex = 10;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(6, 100);
            label6.Name = "label6";
            label6.Size = new Size(68, 13);
            label6.TabIndex = 11;
            label6.Text = "Comentarios:";
            // txtComentarios
            txtComentarios.Location = new Point(80, 97);
            txtComentarios.Multiline = true;
            txtComentarios.Name = "txtComentarios";
            txtComentarios.ReadOnly = true;
            txtComentarios.Size = new Size(514, 45);
            txtComentarios.TabIndex = 12;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 159);
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.Size = new Size(600, 200);
            dgv.TabIndex = 1;
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(391, 368);
            label7.Name = "label7";
            label7.Size = new Size(34, 13);
            label7.TabIndex = 2;
            label7.Text = "Total:";
            // txtTotal
            txtTotal.Location = new Point(431, 365);
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.RightToLeft = RightToLeft.Yes;
            txtTotal.Size = new Size(181, 20);
            txtTotal.TabIndex = 3;
            // btnConfirmar
            btnConfirmar.Location = new Point(431, 391);
            btnConfirmar.Name = "btnConfirmar";
            btnConfirmar.Size = new Size(181, 23);
            btnConfirmar.TabIndex = 4;
            btnConfirmar.Text = "Confirmar";
            btnConfirmar.UseVisualStyleBackColor = true;
            btnConfirmar.Click += btnConfirmar_Click;
            // FrmConfirmarOrdenDeCompra
            AcceptButton = btnBuscar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(624, 426);
            Controls.Add(groupBox1);
            Controls.Add(dgv);
            Controls.Add(label7);
            Controls.Add(txtTotal);
            Controls.Add(btnConfirmar);
            Name = "FrmConfirmarOrdenDeCompra";
            ShowIcon = false;
            Text = "Confirmar orden de compra";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                // The existence check comes first, so an unknown code gives a message and the
                // previous order stays in compra and on screen.
                if (!Compra.ExisteCompra(txtCodigo.Text))
                {
                    Utilidades.mensaje(TipoMensaje.ERROR, "No existe codigo de compra.", 51);
                    return;
                }
                compra = new Compra(txtCodigo.Text);
                DataSet ds = compra.getCompra();
                // The first row of the Compra table is the header; the code expects at least one
                // row there.
                DataRow cabecera = ds.Tables["Compra"].Rows[0];
                txtProveedor.Text = cabecera["RutProveedor"] + " - " + cabecera["NomProveedor"] + ", " + cabecera["DirProveedor"];
                txtFecha.Text = cabecera["FechaCompra"].ToString();
                txtComentarios.Text = cabecera["Comentarios"].ToString();
                txtComprador.Text = compra.NombreComprador;
                // The grid binds to the whole DataSet and uses DataMember to show only the Detalle
                // table.
                dgv.DataSource = ds;
                dgv.DataMember = "Detalle";
                txtTotal.Text = Currency.formatearMoneda(compra.Total);
                MostrarEstado();
            }
            catch (Exception ex)
            {
                // A failure while reading the order is reported here; fields filled before the
                // failure keep their new text.
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 52);
            }
        }

        private void MostrarEstado()
        {
            txtEstado.Text = compra.Estado ? "CONFIRMADA" : "PENDIENTE";
        }

        private void btnConfirmar_Click(object sender, EventArgs e)
        {
            // The checks run in order: no order found yet, order already confirmed, then the
            // confirm call. Only a true result refreshes the state text.
            if (compra == null)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Seleccione una orden de compra.", 53);
            }
            else if (compra.Estado)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "La orden de compra ya está confirmada.", 54);
            }
            else if (compra.ConfirmarCompra(compra.Id))
            {
                // The state text is read again from compra.Estado rather than set directly.
                MostrarEstado();
                Utilidades.mensaje(TipoMensaje.OK, "Orden de compra confirmada.", 55);
            }
            else
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo confirmar la orden de compra.", 56);
            }
        }
    }
}
