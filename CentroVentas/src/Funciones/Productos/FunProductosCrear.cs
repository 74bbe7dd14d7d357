/*
 * A dialog that creates a product together with its first price lot. Cost, margin and sale price
 * are kept consistent as the user types: cost and margin produce the price, and the price produces
 * the margin. The calculando flag stops those updates from feeding back into each other. Aceptar
 * checks the required fields and the bar code, saves through Producto, copies the saved values
 * into the read-only properties and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases.Funciones;
using CentroVentas.Clases.Utiles;

namespace CentroVentas.Funciones.Productos
{
    /// <summary>
    /// Creates a product with its first price lot. On success the new ids and the values a
    /// purchase line needs are left in the properties and the dialog closes with OK.
    /// </summary>
    public class FunProductosCrear : Form
    {
        /// <summary>
        /// Set while one price field is being recalculated from the others, so that the
        /// TextChanged it raises does not recalculate back.
        /// </summary>
        private bool calculando;

        private IContainer components;
        private Label label1;
        private TextBox txtCodigo;
        private Label label2;
        private TextBox txtDescripcion;
        private Label label3;
        private NumericUpDown nudTipo;
        private Label label4;
        private TextBox txtMarca;
        private Label label5;
        private TextBox txtComentarios;
        private Label label6;
        private NumericUpDown nudMinimo;
        private Label label7;
        private TextBox txtCosto;
        private Label label8;
        private TextBox txtUtilidad;
        private Label label9;
        private TextBox txtPrecioVenta;
        private Label label10;
        private NumericUpDown nudCantidad;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// The flag is kept for its callers; the dialog behaves the same either way.
        /// </summary>
        public FunProductosCrear(bool compra)
        {
            InitializeComponent();
            // This runs after InitializeComponent, because txtMarca only exists once that method
            // has run.
            Producto.GetMarcasTextBox(txtMarca);
        }

        /// <summary>
        /// These keep their default values until btnAceptar_Click saves the product, so callers
        /// should read them only after ShowDialog returns OK.
        /// </summary>
        public int Id { get; private set; }
        public string Codigo { get; private set; }
        public string Desc { get; private set; }
        public int Tipo { get; private set; }
        public string Marca { get; private set; }
        public int IdPrecio { get; private set; }
        public double Costo { get; private set; }
        public int Utilidad { get; private set; }
        public int Iva { get; private set; }
        public double Precio { get; private set; }
        public string Comentarios { get; private set; }
        public int Cantidad { get; private set; }
        public int Minimo { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the three price boxes and Aceptar get handlers. Aceptar has no DialogResult of its
        /// own, so the form closes with OK only when its handler sets one. Cancelar and the Escape
        /// key close with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            txtCodigo = new TextBox();
            label2 = new Label();
            txtDescripcion = new TextBox();
            label3 = new Label();
            nudTipo = new NumericUpDown();
            label4 = new Label();
            txtMarca = new TextBox();
            label5 = new Label();
            txtComentarios = new TextBox();
            label6 = new Label();
            nudMinimo = new NumericUpDown();
            label7 = new Label();
            txtCosto = new TextBox();
            label8 = new Label();
            txtUtilidad = new TextBox();
            label9 = new Label();
            txtPrecioVenta = new TextBox();
            label10 = new Label();
            nudCantidad = new NumericUpDown();
            btnAceptar = new Button();
            btnCancelar = new Button();
            ((ISupportInitialize)nudTipo).BeginInit();
            ((ISupportInitialize)nudMinimo).BeginInit();
            ((ISupportInitialize)nudCantidad).BeginInit();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(93, 13);
            label1.TabIndex = 0;
            label1.Text = "Código de barras:";
            // txtCodigo
            txtCodigo.Location = new Point(120, 12);
            txtCodigo.MaxLength = 50;
            txtCodigo.Name = "txtCodigo";
            txtCodigo.Size = new Size(212, 20);
            txtCodigo.TabIndex = 1;
            // label2
            label2.AutoSize = true;
            label2.Location = new Point(12, 41);
            label2.Name = "label2";
            label2.Size = new Size(66, 13);
            label2.TabIndex = 2;
            label2.Text = "Descripción:";
            // txtDescripcion
            txtDescripcion.Location = new Point(120, 38);
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.Size = new Size(212, 20);
            txtDescripcion.TabIndex = 3;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(12, 67);
            label3.Name = "label3";
            label3.Size = new Size(31, 13);
            label3.TabIndex = 4;
            label3.Text = "Tipo:";
            // nudTipo
            nudTipo.Location = new Point(120, 64);
            nudTipo.Name = "nudTipo";
            nudTipo.Size = new Size(80, 20);
            nudTipo.TabIndex = 5;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(12, 93);
            label4.Name = "label4";
            label4.Size = new Size(40, 13);
            label4.TabIndex = 6;
            label4.Text = "Marca:";
            // txtMarca
            txtMarca.Location = new Point(120, 90);
            txtMarca.Name = "txtMarca";
            txtMarca.Size = new Size(212, 20);
            txtMarca.TabIndex = 7;
            // label5
            label5.AutoSize = true;
            label5.Location = new Point(12, 119);
            label5.Name = "label5";
            label5.Size = new Size(68, 13);
            label5.TabIndex = 8;
            label5.Text = "Comentarios:";
            // txtComentarios
            txtComentarios.Location = new Point(120, 116);
            txtComentarios.MaxLength = 1000;
            txtComentarios.Multiline = true;
            txtComentarios.Name = "txtComentarios";
            txtComentarios.Size = new Size(212, 46);
            txtComentarios.TabIndex = 9;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(12, 171);
            label6.Name = "label6";
            label6.Size = new Size(45, 13);
            label6.TabIndex = 10;
            label6.Text = "Mínimo:";
            // nudMinimo
            nudMinimo.Location = new Point(120, 168);
            nudMinimo.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudMinimo.Name = "nudMinimo";
            nudMinimo.Size = new Size(80, 20);
            nudMinimo.TabIndex = 11;
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(12, 197);
            label7.Name = "label7";
            label7.Size = new Size(37, 13);
            label7.TabIndex = 12;
            label7.Text = "Costo:";
            // txtCosto
            txtCosto.Location = new Point(120, 194);
            txtCosto.Name = "txtCosto";
            txtCosto.Size = new Size(120, 20);
            txtCosto.TabIndex = 13;
            txtCosto.TextChanged += txtCosto_TextChanged;
            // label8
            label8.AutoSize = true;
            label8.Location = new Point(12, 223);
            label8.Name = "label8";
            label8.Size = new Size(62, 13);
            label8.TabIndex = 14;
            label8.Text = "Utilidad (%):";
            // txtUtilidad
            txtUtilidad.Location = new Point(120, 220);
            txtUtilidad.Name = "txtUtilidad";
            txtUtilidad.Size = new Size(120, 20);
            txtUtilidad.TabIndex = 15;
            txtUtilidad.TextChanged += txtUtilidad_TextChanged;
            // label9
            label9.AutoSize = true;
            label9.Location = new Point(12, 249);
            label9.Name = "label9";
            label9.Size = new Size(71, 13);
            label9.TabIndex = 16;
            label9.Text = "Precio venta:";
            // txtPrecioVenta
            txtPrecioVenta.Location = new Point(120, 246);
            txtPrecioVenta.Name = "txtPrecioVenta";
            txtPrecioVenta.Size = new Size(120, 20);
            txtPrecioVenta.TabIndex = 17;
            txtPrecioVenta.TextChanged += txtPrecioVenta_TextChanged;
            // label10
            label10.AutoSize = true;
            label10.Location = new Point(12, 275);
            label10.Name = "label10";
            label10.Size = new Size(52, 13);
            label10.TabIndex = 18;
            label10.Text = "Cantidad:";
            // nudCantidad
            nudCantidad.Location = new Point(120, 272);
            nudCantidad.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudCantidad.Name = "nudCantidad";
            nudCantidad.Size = new Size(80, 20);
            nudCantidad.TabIndex = 19;
            // btnAceptar
            btnAceptar.Location = new Point(176, 306);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 23);
            btnAceptar.TabIndex = 20;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // btnCancelar
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(257, 306);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 23);
            btnCancelar.TabIndex = 21;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            // FunProductosCrear
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new Size(344, 341);
            Controls.Add(btnCancelar);
            Controls.Add(btnAceptar);
            Controls.Add(nudCantidad);
            Controls.Add(label10);
            Controls.Add(txtPrecioVenta);
            Controls.Add(label9);
            Controls.Add(txtUtilidad);
            Controls.Add(label8);
            Controls.Add(txtCosto);
            Controls.Add(label7);
            Controls.Add(nudMinimo);
            Controls.Add(label6);
            Controls.Add(txtComentarios);
            Controls.Add(label5);
            Controls.Add(txtMarca);
            Controls.Add(label4);
            Controls.Add(nudTipo);
            Controls.Add(label3);
            Controls.Add(txtDescripcion);
            Controls.Add(label2);
            Controls.Add(txtCodigo);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FunProductosCrear";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Crear producto";
            ((ISupportInitialize)nudTipo).EndInit();
            ((ISupportInitialize)nudMinimo).EndInit();
            ((ISupportInitialize)nudCantidad).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void txtCosto_TextChanged(object sender, EventArgs e)
        {
            CalcularPrecioVenta();
        }

        private void txtUtilidad_TextChanged(object sender, EventArgs e)
        {
            CalcularPrecioVenta();
        }

        /// <summary>
        /// Editing the sale price recalculates the margin: costo 700 and precio 1190 give 43.
        /// </summary>
        private void txtPrecioVenta_TextChanged(object sender, EventArgs e)
        {
            double costo, precio;
            // Both boxes must parse as double in the current culture. Empty or partial text such
            // as "" or "-" leaves the margin as it was.
            if (!calculando && double.TryParse(txtCosto.Text, out costo) && double.TryParse(txtPrecioVenta.Text, out precio))
            {
                // TextChanged on txtUtilidad is raised inside the Text setter, so the flag must be
                // true before the write and cleared after it, or CalcularPrecioVenta would
                // overwrite the price being typed.
                calculando = true;
                txtUtilidad.Text = Producto.getUtilidad(costo, precio).ToString();
                calculando = false;
            }
        }

        /// <summary>
        /// Editing the cost or the margin recalculates the sale price with the 19% tax: costo 1000
        /// and utilidad 30 give 1547.
        /// </summary>
        private void CalcularPrecioVenta()
        {
            double costo, utilidad;
            // The guard skips the call that comes from the price handler's own write to
            // txtUtilidad. Unparsable cost or margin leaves the price untouched.
            if (!calculando && double.TryParse(txtCosto.Text, out costo) && double.TryParse(txtUtilidad.Text, out utilidad))
            {
                calculando = true;
                txtPrecioVenta.Text = Producto.getPrecioVenta(costo, utilidad, 19).ToString();
                calculando = false;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Only these six boxes are required; comments, type, minimum and quantity may keep
            // their defaults. Text made of spaces passes this check.
            if (txtCodigo.Text == "" || txtDescripcion.Text == "" || txtMarca.Text == "" || txtCosto.Text == ""
                || txtUtilidad.Text == "" || txtPrecioVenta.Text == "")
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Debe completar todos los campos obligatorios.", 71);
                return;
            }
            try
            {
                // The duplicate check runs before any property is set, so a rejected code leaves
                // the properties at their defaults.
                if (new Producto().existeProducto(txtCodigo.Text))
                {
                    Utilidades.mensaje(TipoMensaje.ERROR, "El código de barras ya existe.", 72);
                    return;
                }
                Codigo = txtCodigo.Text;
                Desc = txtDescripcion.Text;
                Tipo = (int)nudTipo.Value;
                Marca = txtMarca.Text;
                Comentarios = txtComentarios.Text;
                Minimo = (int)nudMinimo.Value;
                Costo = Convert.ToDouble(txtCosto.Text);
                // Convert.ToInt32 throws FormatException on text such as "43.5", and the catch
                // below reports it. Properties assigned before that point keep their new values.
                Utilidad = Convert.ToInt32(txtUtilidad.Text);
                Iva = 19;
                Precio = Convert.ToDouble(txtPrecioVenta.Text);
                Cantidad = (int)nudCantidad.Value;
                // crearProducto returns the price lot id. The product id is then looked up from
                // it, so both ids describe the same new row.
                IdPrecio = Producto.crearProducto(Codigo, Desc, Tipo, Marca, Comentarios, Minimo, Costo, Utilidad, Iva, Precio, Cantidad);
                Id = Producto.GetIdProductoByIdPrecio(IdPrecio);
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Any failure leaves DialogResult unset, so the dialog stays open for correction.
                Utilidades.mensaje(TipoMensaje.ERROR, ex.Message, 73);
            }
        }
    }
}
