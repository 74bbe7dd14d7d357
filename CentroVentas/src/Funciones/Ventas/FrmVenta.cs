/*
 * Collects the lines of one sale in an in-memory Venta and writes them only through CrearVenta.
 * Buscar loads a Producto from the typed code into the producto field. Agregar checks that field
 * and the quantity, then adds a line to venta or updates an existing one. Eliminar removes the
 * line of the selected grid row by its hidden Id. After each change ActualizarGrilla rebuilds the
 * grid and the total from venta.GetDetalle. Aceptar sets the document type, saves, and on success
 * starts over with an empty Venta.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases.Funciones;
using CentroVentas.Clases.Funciones.Venta;
using CentroVentas.Clases.Utiles;
using DrasaNo.Class.Core;

namespace CentroVentas.Funciones.Ventas
{
    /// <summary>
    /// A sale: products are found by barcode and added to the Venta in memory with a quantity no
    /// larger than their stock. Nothing is saved until Aceptar succeeds.
    /// </summary>
    public class FrmVenta : Form
    {
        private int _idUsuario;
        private Venta venta = new Venta();
        /// <summary>
        /// The product last found by barcode; null until one is found.
        /// </summary>
        private Producto producto;

        private GroupBox groupBox1;
        private Label label1;
        private TextBox txtCodigo;
        private Button btnBuscar;
        private Label label2;
        private TextBox txtDescripcion;
        private Label label3;
        private TextBox txtPrecio;
        private Label label4;
        private TextBox txtStock;
        private Label label5;
        private NumericUpDown nudCantidad;
        private Button btnAgregar;
        private DataGridView dgv;
        private Button btnEliminar;
        private Label label6;
        private ComboBox cmbTipoDocumento;
        private Label label7;
        private TextBox txtTotal;
        private Button btnAceptar;

        public FrmVenta(int idUsuario)
        {
            _idUsuario = idUsuario;
            InitializeComponent();
            // Preselects the first item, BOLETA, so Aceptar reads a listed type even if the user
            // never opens the list; the DropDownList style prevents typing any other text.
            cmbTipoDocumento.SelectedIndex = 0;
            // Builds the grid columns and shows a zero total before any product has been added.
            ActualizarGrilla();
        }

        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            label1 = new Label();
            txtCodigo = new TextBox();
            btnBuscar = new Button();
            label2 = new Label();
            txtDescripcion = new TextBox();
            label3 = new Label();
            txtPrecio = new TextBox();
            label4 = new Label();
            txtStock = new TextBox();
            label5 = new Label();
            nudCantidad = new NumericUpDown();
            btnAgregar = new Button();
            dgv = new DataGridView();
            btnEliminar = new Button();
            label6 = new Label();
            cmbTipoDocumento = new ComboBox();
            label7 = new Label();
            txtTotal = new TextBox();
            btnAceptar = new Button();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)nudCantidad).BeginInit();
            ((ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // groupBox1
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtCodigo);
            groupBox1.Controls.Add(btnBuscar);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(txtDescripcion);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtPrecio);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtStock);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(nudCantidad);
            groupBox1.Controls.Add(btnAgregar);
            groupBox1.Location = new Point(12, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(600, 100);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Producto";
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
            txtCodigo.Size = new Size(150, 20);
            txtCodigo.TabIndex = 1;
            // btnBuscar
            btnBuscar.Location = new Point(236, 17);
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
            label2.Size = new Size(66, 13);
            label2.TabIndex = 3;
            label2.Text = "Descripción:";
            // txtDescripcion
            txtDescripcion.Location = new Point(80, 45);
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.ReadOnly = true;
            txtDescripcion.Size = new Size(514, 20);
            txtDescripcion.TabIndex = 4;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(6, 74);
            label3.Name = "label3";
            label3.Size = new Size(40, 13);
            label3.TabIndex = 5;
            label3.Text = "Precio:";
            // txtPrecio
            txtPrecio.Location = new Point(80, 71);
            txtPrecio.Name = "txtPrecio";
            txtPrecio.ReadOnly = true;
            txtPrecio.Size = new Size(100, 20);
            txtPrecio.TabIndex = 6;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(190, 74);
            label4.Name = "label4";
            label4.Size = new Size(38, 13);
            label4.TabIndex = 7;
            label4.Text = "Stock:";
            // txtStock
            txtStock.Location = new Point(234, 71);
            txtStock.Name = "txtStock";
            txtStock.ReadOnly = true;
            txtStock.Size = new Size(77, 20);
            txtStock.TabIndex = 8;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(330, 74);
            label5.Name = "label5";
            label5.Size = new Size(52, 13);
            label5.TabIndex = 9;
            label5.Text = "Cantidad:";
            // nudCantidad
            nudCantidad.Location = new Point(388, 71);
            nudCantidad.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudCantidad.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudCantidad.Name = "nudCantidad";
            nudCantidad.Size = new Size(80, 20);
            nudCantidad.TabIndex = 10;
            nudCantidad.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // btnAgregar
            btnAgregar.Location = new Point(474, 69);
            btnAgregar.Name = "btnAgregar";
            btnAgregar.Size = new Size(120, 23);
            btnAgregar.TabIndex = 11;
            btnAgregar.Text = "Agregar";
            btnAgregar.UseVisualStyleBackColor = true;
            btnAgregar.Click += btnAgregar_Click;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 109);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(600, 219);
            dgv.TabIndex = 1;
            // btnEliminar
            btnEliminar.Location = new Point(12, 334);
            btnEliminar.Name = "btnEliminar";
            btnEliminar.Size = new Size(150, 23);
            btnEliminar.TabIndex = 2;
            btnEliminar.Text = "Eliminar producto lista";
            btnEliminar.UseVisualStyleBackColor = true;
            btnEliminar.Click += btnEliminar_Click;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(12, 368);
            label6.Name = "label6";
            label6.Size = new Size(89, 13);
            label6.TabIndex = 3;
            label6.Text = "Tipo documento:";
            // cmbTipoDocumento
            cmbTipoDocumento.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTipoDocumento.Items.AddRange(new object[] { "BOLETA", "FACTURA" });
            cmbTipoDocumento.Location = new Point(107, 365);
            cmbTipoDocumento.Name = "cmbTipoDocumento";
            cmbTipoDocumento.Size = new Size(121, 21);
            cmbTipoDocumento.TabIndex = 4;
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(391, 339);
            label7.Name = "label7";
            label7.Size = new Size(34, 13);
            label7.TabIndex = 5;
            label7.Text = "Total:";
            // txtTotal
            txtTotal.Location = new Point(431, 336);
            txtTotal.Name = "txtTotal";
            txtTotal.ReadOnly = true;
            txtTotal.RightToLeft = RightToLeft.Yes;
            txtTotal.Size = new Size(181, 20);
            txtTotal.TabIndex = 6;
            // btnAceptar
            btnAceptar.Location = new Point(431, 363);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(181, 23);
            btnAceptar.TabIndex = 7;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // FrmVenta
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(624, 398);
            Controls.Add(groupBox1);
            Controls.Add(dgv);
            Controls.Add(btnEliminar);
            Controls.Add(label6);
            Controls.Add(cmbTipoDocumento);
            Controls.Add(label7);
            Controls.Add(txtTotal);
            Controls.Add(btnAceptar);
            Name = "FunVentas";
            ShowIcon = false;
            Text = "Nueva venta";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)nudCantidad).EndInit();
            ((ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the lookup, including an unknown code, goes to the catch
                // below.
                producto = new Producto(txtCodigo.Text);
                txtDescripcion.Text = producto.Descripcion;
                txtPrecio.Text = Currency.formatearMoneda(producto.PrecioVenta);
                txtStock.Text = producto.Stock.ToString();
            }
            catch (Exception ex)
            {
                // Clearing producto stops Agregar from adding the previously found product,
                // because the text fields are not cleared and still show it.
                producto = null;
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 61);
            }
        }

        /// <summary>
        /// Adds the product with its current lot, or changes the quantity of its line when it is
        /// already in the sale. The stock is read again here, as it may have changed.
        /// </summary>
        private void btnAgregar_Click(object sender, EventArgs e)
        {
            if (producto == null)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No ha seleccionado producto.", 62);
                return;
            }
            var cantidad = (int)nudCantidad.Value;
            // Compares against the Stock held by the product object from the last search. With a
            // stock of 5, a quantity of 6 is refused and 5 is accepted.
            if (cantidad > producto.Stock)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "La cantidad indicada es mayor al stock actual.", 63);
                return;
            }
            if (venta.existeProducto(producto.Id))
            {
                // Passes the quantity in the control and the current price, but no lot; only a new
                // line gets IdUltimaCompra.
                venta.modificarProducto(producto.Id, cantidad, producto.PrecioVenta);
            }
            else
            {
                venta.agregarProducto(producto.Id, cantidad, producto.PrecioVenta, producto.IdUltimaCompra);
            }
            ActualizarGrilla();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (dgv.SelectedRows.Count != 0)
            {
                // Reads the Id column, which ActualizarGrilla hides but keeps in the bound table.
                venta.eliminarProducto(Convert.ToInt32(dgv.SelectedRows[0].Cells["Id"].Value));
                ActualizarGrilla();
            }
        }

        /// <summary>
        /// Rebuilds the grid from the lines of the sale and shows the running total.
        /// </summary>
        private void ActualizarGrilla()
        {
            var dt = new DataTable("Detalle");
            dt.Columns.Add("Id");
            dt.Columns.Add("Descripcion");
            dt.Columns.Add("Precio");
            dt.Columns.Add("Cantidad");
            dt.Columns.Add("Subtotal");
            var total = 0.0;
            foreach (DetalleVenta d in venta.GetDetalle)
            {
                // Builds a new Producto for each line to get its description, so every rebuild
                // looks up every product again. For a price of 1500 and a quantity of 3, Subtotal
                // shows 4500 and 4500 is added to the total.
                dt.Rows.Add(d.IdProd, new Producto(d.IdProd).Descripcion, Currency.formatearMoneda(d.PrecioUnidad),
                            d.Cantidad, Currency.formatearMoneda(d.PrecioUnidad * d.Cantidad));
                total = total + d.PrecioUnidad * d.Cantidad;
            }
            dgv.DataSource = dt;
            // The columns exist only after DataSource is set, so Id can be hidden only at this
            // point.
            dgv.Columns["Id"].Visible = false;
            txtTotal.Text = Currency.formatearMoneda(total);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (venta.GetDetalle.Count == 0)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No existen productos seleccionados.", 64);
                return;
            }
            venta.TipoDocumento = cmbTipoDocumento.Text;
            if (venta.CrearVenta(_idUsuario))
            {
                Utilidades.mensaje(TipoMensaje.OK, "Venta realizada.", 65);
                // A fresh Venta keeps the saved lines from being sent twice. On failure the lines
                // stay in place so the user can try again.
                venta = new Venta();
                ActualizarGrilla();
            }
            else
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "No se pudo guardar la venta.", 66);
            }
        }
    }
}
