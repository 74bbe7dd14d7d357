/*
 * Collects a supplier and a list of product lines for a new purchase, then passes them to
 * CrearCompra and prints the saved purchase. A RUT lookup, from the Buscar button or Enter in the
 * RUT box, sets IdProveedor and shows the supplier name. Each product accepted in the product
 * creation dialog becomes one row of the in-memory table, after which the grid is rebound and the
 * total recomputed. Aceptar needs at least one row and a nonzero IdProveedor, and a nonzero
 * purchase id from CrearCompra closes the form with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Utiles;
using CentroVentas.Funciones.Productos;
using DrasaNo.Class.Core;

namespace CentroVentas.Funciones.Compras
{
    /// <summary>
    /// Builds a purchase order in memory: the supplier is looked up by RUT and products are added
    /// to the local DataSet. Nothing is saved until Aceptar succeeds.
    /// </summary>
    public class FunComprasCrear : Form
    {
        #region "MEMBER VARIABLES"

        /// <summary>
        /// Stays 0 until CrearCompra returns an id in btnAceptar_Click.
        /// </summary>
        private int _idCompra;
        private int _idUsuario;
        /// <summary>
        /// Starts at 0, which btnAceptar_Click reads as no supplier chosen; only a lookup that does
        /// not throw changes it.
        /// </summary>
        private int _idProveedor;
        /// <summary>
        /// Holds the pending order lines. The table is created once in the constructor and passed
        /// whole to CrearCompra.
        /// </summary>
        private DataSet dsProductos = new DataSet();

        #endregion

        private IContainer components;
        private GroupBox groupBox1;
        private TextBox txtProv;
        private Label label2;
        private Button button1;
        private TextBox txtRut;
        private Label label1;
        private DataGridView dgv;
        private Button btnCrearProducto;
        private Button btnSeleccionarProducto;
        private Button button5;
        private GroupBox groupBox2;
        private TextBox txtPrecio;
        private Label label3;
        private GroupBox groupBox3;
        private TextBox txtComentarios;
        private Button btnAceptar;

        public FunComprasCrear(int usuario)
        {
            // The user id is kept only to be passed to CrearCompra when the purchase is accepted.
            IdUsuario = usuario;
            InitializeComponent();
            //DATASET COMPRAS
            dsProductos.Tables.Add("Productos");
            // Column order is a contract: button2_Click fills rows by position 0..12. Columns are
            // untyped, so every value is stored as a string.
            dsProductos.Tables["Productos"].Columns.Add("Id");
            dsProductos.Tables["Productos"].Columns.Add("CodigoBarras");
            dsProductos.Tables["Productos"].Columns.Add("Descripcion");
            dsProductos.Tables["Productos"].Columns.Add("TipoProducto");
            dsProductos.Tables["Productos"].Columns.Add("Marca");
            dsProductos.Tables["Productos"].Columns.Add("IdPrecio");
            dsProductos.Tables["Productos"].Columns.Add("Costo");
            dsProductos.Tables["Productos"].Columns.Add("Utilidad");
            dsProductos.Tables["Productos"].Columns.Add("Impuesto");
            dsProductos.Tables["Productos"].Columns.Add("PrecioVenta");
            dsProductos.Tables["Productos"].Columns.Add("Comentarios");
            dsProductos.Tables["Productos"].Columns.Add("Cantidad");
            dsProductos.Tables["Productos"].Columns.Add("CMinima");
            // Must run after InitializeComponent, because the grid has to exist and be bound
            // before the Id and IdPrecio columns can be hidden by name.
            ActualizarGrilla();
        }

        public int IdCompra
        {
            get { return _idCompra; }
            set { _idCompra = value; }
        }

        public int IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }

        public int IdProveedor
        {
            get { return _idProveedor; }
            set { _idProveedor = value; }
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
            groupBox1 = new GroupBox();
            txtProv = new TextBox();
            label2 = new Label();
            button1 = new Button();
            txtRut = new TextBox();
            label1 = new Label();
            dgv = new DataGridView();
            btnCrearProducto = new Button();
            btnSeleccionarProducto = new Button();
            button5 = new Button();
            groupBox2 = new GroupBox();
            txtPrecio = new TextBox();
            label3 = new Label();
            groupBox3 = new GroupBox();
            txtComentarios = new TextBox();
            btnAceptar = new Button();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)dgv).BeginInit();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // groupBox1
            groupBox1.Controls.Add(txtProv);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(button1);
            groupBox1.Controls.Add(txtRut);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(600, 57);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Proveedor";
            // txtProv
            txtProv.Location = new Point(302, 22);
            txtProv.Name = "txtProv";
            txtProv.ReadOnly = true;
            txtProv.Size = new Size(292, 20);
            txtProv.TabIndex = 4;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(249, 25);
            label2.Name = "label2";
            label2.Size = new Size(47, 13);
            label2.TabIndex = 3;
            label2.Text = "Nombre:";
            // button1
            button1.Location = new Point(168, 20);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "Buscar";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // txtRut
            txtRut.Location = new Point(39, 22);
            txtRut.MaxLength = 12;
            txtRut.Name = "txtRut";
            txtRut.Size = new Size(123, 20);
            txtRut.TabIndex = 1;
            txtRut.KeyPress += txtRut_KeyPress;
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(6, 25);
            label1.Name = "label1";
            label1.Size = new Size(27, 13);
            label1.TabIndex = 0;
            label1.Text = "Rut:";
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(192, 255, 192);
            dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 66);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(600, 219);
            dgv.TabIndex = 1;
            // btnCrearProducto
            btnCrearProducto.Location = new Point(86, 291);
            btnCrearProducto.Name = "btnCrearProducto";
            btnCrearProducto.Size = new Size(144, 23);
            btnCrearProducto.TabIndex = 2;
            btnCrearProducto.Text = "Crear producto";
            btnCrearProducto.UseVisualStyleBackColor = true;
            btnCrearProducto.Click += button2_Click;
            // btnSeleccionarProducto
            btnSeleccionarProducto.Location = new Point(232, 291);
            btnSeleccionarProducto.Name = "btnSeleccionarProducto";
            btnSeleccionarProducto.Size = new Size(150, 23);
            btnSeleccionarProducto.TabIndex = 2;
            btnSeleccionarProducto.Text = "Seleccionar producto";
            btnSeleccionarProducto.UseVisualStyleBackColor = true;
            // button5
            button5.Location = new Point(388, 291);
            button5.Name = "button5";
            button5.Size = new Size(150, 23);
            button5.TabIndex = 2;
            button5.Text = "Eliminar producto lista";
            button5.UseVisualStyleBackColor = true;
            // groupBox2
            groupBox2.Controls.Add(txtPrecio);
            groupBox2.Controls.Add(label3);
            groupBox2.Location = new Point(391, 320);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(221, 81);
            groupBox2.TabIndex = 3;
            groupBox2.TabStop = false;
            groupBox2.Text = "Valores";
            // txtPrecio
            txtPrecio.Location = new Point(56, 30);
            txtPrecio.Name = "txtPrecio";
            txtPrecio.ReadOnly = true;
            txtPrecio.RightToLeft = RightToLeft.Yes;
            txtPrecio.Size = new Size(149, 20);
            txtPrecio.TabIndex = 1;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(16, 33);
            label3.Name = "label3";
            label3.Size = new Size(34, 13);
            label3.TabIndex = 0;
            label3.Text = "Total:";
            // groupBox3
            groupBox3.Controls.Add(txtComentarios);
            groupBox3.Location = new Point(12, 320);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(373, 110);
            groupBox3.TabIndex = 4;
            groupBox3.TabStop = false;
            groupBox3.Text = "Comentarios";
            // txtComentarios
            txtComentarios.Location = new Point(9, 19);
            txtComentarios.MaxLength = 1000;
            txtComentarios.Multiline = true;
            txtComentarios.Name = "txtComentarios";
            txtComentarios.Size = new Size(358, 85);
            txtComentarios.TabIndex = 0;
            // btnAceptar
            btnAceptar.Location = new Point(391, 407);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(221, 23);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // FunComprasCrear
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(624, 442);
            Controls.Add(btnAceptar);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(button5);
            Controls.Add(btnSeleccionarProducto);
            Controls.Add(btnCrearProducto);
            Controls.Add(dgv);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FunComprasCrear";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Generar orden de compra";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)dgv).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }

        private void ActualizarGrilla()
        {
            // Rebinding after each added row also refreshes the total shown in txtPrecio.
            dgv.DataSource = dsProductos;
            // Selects which table of the DataSet the grid shows; the column names hidden below
            // come from that table.
            dgv.DataMember = dsProductos.Tables["Productos"].TableName;
            dgv.Columns["Id"].Visible = false;
            dgv.Columns["IdPrecio"].Visible = false;
            // Runs after every rebind, so the total always covers all rows currently in the table.
            getTotalProductos();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The dialog is modal; only an OK result adds a row, and the dialog is disposed either
            // way.
            var pro =new FunProductosCrear(true);
            if (pro.ShowDialog() == DialogResult.OK)
            {
                // Indices follow the column order set in the constructor, so inserting a column
                // there shifts every value here.
                var dr = dsProductos.Tables["Productos"].NewRow();
                dr[0] = pro.Id;
                dr[1] = pro.Codigo;
                dr[2] = pro.Desc;
                dr[3] = pro.Tipo;
                dr[4] = pro.Marca;
                dr[5] = pro.IdPrecio;
                dr[6] = pro.Costo;
                dr[7] = pro.Utilidad;
                dr[8] = pro.Iva;
                dr[9] = pro.Precio;
                dr[10] = pro.Comentarios;
                dr[11] = pro.Cantidad;
                dr[12] = pro.Minimo;
                // The row joins the table only here, after all thirteen cells are filled, so a
                // cancelled dialog leaves the table unchanged.
                dsProductos.Tables["Productos"].Rows.Add(dr);
                ActualizarGrilla();
            }
            pro.Dispose();
        }

        /// <summary>
        /// Looks up the supplier by RUT. On any exception the name and IdProveedor keep their
        /// previous values, so an earlier match stays selected.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The constructor is given the raw RUT text; any exception it throws is treated as
                // the supplier not existing.
                var prov = new CentroVentas.Clases.Funciones.Proveedores(txtRut.Text);
                txtProv.Text = prov.Nombre;
                IdProveedor = prov.Id;
            }
            catch(Exception)
            {
                // Every exception type gets this same message, not only a missing supplier.
                Utilidades.mensaje(TipoMensaje.ERROR, "No existe Proveedor", 31);
            }
        }

        private void txtRut_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter triggers the lookup; other keys pass through untouched.
            if (e.KeyChar==Convert.ToChar(Keys.Enter))
            {
                try
                {
                    // Repeats the lookup in button1_Click, so a change to how the supplier is
                    // found has to be made in both handlers.
                    var prov = new CentroVentas.Clases.Funciones.Proveedores(txtRut.Text);
                    txtProv.Text = prov.Nombre;
                    IdProveedor = prov.Id;
                }
                catch (Exception)
                {
                    Utilidades.mensaje(TipoMensaje.ERROR, "No existe Proveedor", 31);
                }
            }
        }

        /// <summary>
        /// The total is the sum of Costo × Cantidad. For rows (1500, 3) and (200, 10) it is 4500 +
        /// 2000 = 6500. An empty table gives 0.
        /// </summary>
        private void getTotalProductos()
        {
            var total=0.0;
            foreach(DataRow dr in dsProductos.Tables["Productos"].Rows)
            {
                total = total + (Convert.ToDouble(dr["Costo"])*Convert.ToDouble(dr["Cantidad"]));
            }
            txtPrecio.Text = Currency.formatearMoneda(total);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Products are checked before the supplier, so an empty list is reported first.
            if (dsProductos.Tables["Productos"].Rows.Count != 0)
            {
                // A value of 0 means no supplier lookup has succeeded yet.
                if (IdProveedor != 0)
                {
                    // The whole DataSet is passed, including the hidden Id and IdPrecio columns,
                    // together with the comment text as typed.
                    IdCompra = CentroVentas.Clases.Funciones.Compras.CrearCompra(IdUsuario, IdProveedor,
                                                                               txtComentarios.Text,
                                                                               dsProductos);
                    // A result of 0 is taken as failure: the form stays open with no message here.
                    if (IdCompra != 0)
                    {
                        // DialogResult is set before the form is disposed, so the caller still
                        // receives OK.
                        DialogResult = DialogResult.OK;
                        // Printing runs after DialogResult is set and before the form is disposed,
                        // so a print failure here leaves the form open even though the purchase
                        // was already created.
                        CentroVentas.Clases.Reportes.ImprimirCompra(IdCompra);
                        Dispose();
                    }
                }
                else
                {
                    // Reached when the product list has rows but no supplier lookup has set
                    // IdProveedor.
                    Utilidades.mensaje(TipoMensaje.ERROR, "No ha seleccionado proveedor.", 35);        
                }
            }
            else
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No existen productos seleccionados.", 35);       
            }
        }
    }
}
