/*
 * Collects a new product's data and keeps cost, margin and sale price in step while the user
 * types. On Aceptar it validates the data and stores the product through Producto.CreaProducto.
 * Cost and margin edits flow through CalcularPrecioVenta into the price field, and price edits
 * flow back into the margin field. The calculando flag breaks the cycle between the two. Choosing
 * a category reloads the subcategory list, and picked images build up in imgs until they are sent
 * along with the product.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaNo.Class.Funciones.Productos;

namespace CentroVentas.Forms.Productos
{
    /// <summary>
    /// Creates a product with its first price lot. On success the new ids and the values a
    /// purchase needs are left in the properties and the dialog closes with OK.
    /// </summary>
    public class FrmProductosCrear : Form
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
        private ComboBox cmbCategoria;
        private Label label6;
        private ComboBox cmbSubcategoria;
        private Label label7;
        private TextBox txtComentarios;
        private Label label8;
        private NumericUpDown nudMinimo;
        private Label label9;
        private TextBox txtCosto;
        private Label label10;
        private TextBox txtUtilidad;
        private Label label11;
        private TextBox txtPrecioVenta;
        private Label label12;
        private NumericUpDown nudCantidad;
        private Button btnImagen;
        private Label lblImagenes;
        private ImageList imgs;
        private Button btnAceptar;
        private Button btnCancelar;

        /// <summary>
        /// The flag is kept for its callers; the dialog behaves the same either way.
        /// </summary>
        public FrmProductosCrear(bool compra)
        {
            InitializeComponent();
            Producto.getMarcasTextBox(txtMarca);
            // Binding a non-empty category list selects a category, and the selection handler then
            // fills cmbSubcategoria for it.
            cmbCategoria.DataSource = Categoria.GetCategorias();
        }

        /// <summary>
        /// The caller reads these after an OK result; until Aceptar succeeds they keep their
        /// defaults of 0 or null.
        /// </summary>
        public int Id { get; private set; }
        public int IdPrecio { get; private set; }
        public string Codigo { get; private set; }
        public string Desc { get; private set; }
        public string Marca { get; private set; }
        public double Costo { get; private set; }
        public int Cantidad { get; private set; }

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
            components = new Container();
            label1 = new Label();
            txtCodigo = new TextBox();
            label2 = new Label();
            txtDescripcion = new TextBox();
            label3 = new Label();
            nudTipo = new NumericUpDown();
            label4 = new Label();
            txtMarca = new TextBox();
            label5 = new Label();
            cmbCategoria = new ComboBox();
            label6 = new Label();
            cmbSubcategoria = new ComboBox();
            label7 = new Label();
            txtComentarios = new TextBox();
            label8 = new Label();
            nudMinimo = new NumericUpDown();
            label9 = new Label();
            txtCosto = new TextBox();
            label10 = new Label();
            txtUtilidad = new TextBox();
            label11 = new Label();
            txtPrecioVenta = new TextBox();
            label12 = new Label();
            nudCantidad = new NumericUpDown();
            btnImagen = new Button();
            lblImagenes = new Label();
            imgs = new ImageList(components);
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
            label5.Size = new Size(57, 13);
            label5.TabIndex = 8;
            label5.Text = "Categoría:";
            // cmbCategoria
            cmbCategoria.DisplayMember = "NombreCategoria";
            cmbCategoria.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategoria.Location = new Point(120, 116);
            cmbCategoria.Name = "cmbCategoria";
            cmbCategoria.Size = new Size(212, 21);
            cmbCategoria.TabIndex = 9;
            cmbCategoria.ValueMember = "IdCategoria";
            cmbCategoria.SelectedIndexChanged += cmbCategoria_SelectedIndexChanged;
            // label6
            label6.AutoSize = true;
            label6.Location = new Point(12, 146);
            label6.Name = "label6";
            label6.Size = new Size(74, 13);
            label6.TabIndex = 10;
            label6.Text = "Subcategoría:";
            // cmbSubcategoria
            cmbSubcategoria.DisplayMember = "NombreSubcategoria";
            cmbSubcategoria.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSubcategoria.Location = new Point(120, 143);
            cmbSubcategoria.Name = "cmbSubcategoria";
            cmbSubcategoria.Size = new Size(212, 21);
            cmbSubcategoria.TabIndex = 11;
            cmbSubcategoria.ValueMember = "IdSubcategoria";
            // label7
            label7.AutoSize = true;
            label7.Location = new Point(12, 173);
            label7.Name = "label7";
            label7.Size = new Size(68, 13);
            label7.TabIndex = 12;
            label7.Text = "Comentarios:";
            // txtComentarios
            txtComentarios.Location = new Point(120, 170);
            txtComentarios.MaxLength = 1000;
            txtComentarios.Multiline = true;
            txtComentarios.Name = "txtComentarios";
            txtComentarios.Size = new Size(212, 46);
            txtComentarios.TabIndex = 13;
            // label8
            label8.AutoSize = true;
            label8.Location = new Point(12, 225);
            label8.Name = "label8";
            label8.Size = new Size(45, 13);
            label8.TabIndex = 14;
            label8.Text = "Mínimo:";
            // nudMinimo
            nudMinimo.Location = new Point(120, 222);
            nudMinimo.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudMinimo.Name = "nudMinimo";
            nudMinimo.Size = new Size(80, 20);
            nudMinimo.TabIndex = 15;
            // label9
            label9.AutoSize = true;
            label9.Location = new Point(12, 251);
            label9.Name = "label9";
            label9.Size = new Size(37, 13);
            label9.TabIndex = 16;
            label9.Text = "Costo:";
            // txtCosto
            txtCosto.Location = new Point(120, 248);
            txtCosto.Name = "txtCosto";
            txtCosto.Size = new Size(120, 20);
            txtCosto.TabIndex = 17;
            txtCosto.TextChanged += txtCosto_TextChanged;
            // label10
            label10.AutoSize = true;
            label10.Location = new Point(12, 277);
            label10.Name = "label10";
            label10.Size = new Size(62, 13);
            label10.TabIndex = 18;
            label10.Text = "Utilidad (%):";
            // txtUtilidad
            txtUtilidad.Location = new Point(120, 274);
            txtUtilidad.Name = "txtUtilidad";
            txtUtilidad.Size = new Size(120, 20);
            txtUtilidad.TabIndex = 19;
            txtUtilidad.TextChanged += txtUtilidad_TextChanged;
            // label11
            label11.AutoSize = true;
            label11.Location = new Point(12, 303);
            label11.Name = "label11";
            label11.Size = new Size(71, 13);
            label11.TabIndex = 20;
            label11.Text = "Precio venta:";
            // txtPrecioVenta
            txtPrecioVenta.Location = new Point(120, 300);
            txtPrecioVenta.Name = "txtPrecioVenta";
            txtPrecioVenta.Size = new Size(120, 20);
            txtPrecioVenta.TabIndex = 21;
            txtPrecioVenta.TextChanged += txtPrecioVenta_TextChanged;
            // label12
            label12.AutoSize = true;
            label12.Location = new Point(12, 329);
            label12.Name = "label12";
            label12.Size = new Size(52, 13);
            label12.TabIndex = 22;
            label12.Text = "Cantidad:";
            // nudCantidad
            nudCantidad.Location = new Point(120, 326);
            nudCantidad.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudCantidad.Name = "nudCantidad";
            nudCantidad.Size = new Size(80, 20);
            nudCantidad.TabIndex = 23;
            // btnImagen
            btnImagen.Location = new Point(120, 352);
            btnImagen.Name = "btnImagen";
            btnImagen.Size = new Size(120, 23);
            btnImagen.TabIndex = 24;
            btnImagen.Text = "Agregar imagen...";
            btnImagen.UseVisualStyleBackColor = true;
            btnImagen.Click += btnImagen_Click;
            // lblImagenes
            lblImagenes.AutoSize = true;
            lblImagenes.Location = new Point(246, 357);
            lblImagenes.Name = "lblImagenes";
            lblImagenes.Size = new Size(58, 13);
            lblImagenes.TabIndex = 25;
            lblImagenes.Text = "0 imágenes";
            // imgs
            imgs.ColorDepth = ColorDepth.Depth32Bit;
            imgs.ImageSize = new Size(256, 256);
            // btnAceptar
            btnAceptar.Location = new Point(176, 388);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 23);
            btnAceptar.TabIndex = 26;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // btnCancelar
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(257, 388);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 23);
            btnCancelar.TabIndex = 27;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            // FrmProductosCrear
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new Size(344, 423);
            Controls.Add(btnCancelar);
            Controls.Add(btnAceptar);
            Controls.Add(lblImagenes);
            Controls.Add(btnImagen);
            Controls.Add(nudCantidad);
            Controls.Add(label12);
            Controls.Add(txtPrecioVenta);
            Controls.Add(label11);
            Controls.Add(txtUtilidad);
            Controls.Add(label10);
            Controls.Add(txtCosto);
            Controls.Add(label9);
            Controls.Add(nudMinimo);
            Controls.Add(label8);
            Controls.Add(txtComentarios);
            Controls.Add(label7);
            Controls.Add(cmbSubcategoria);
            Controls.Add(label6);
            Controls.Add(cmbCategoria);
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
            Name = "FrmProductosCrear";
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

        private void cmbCategoria_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null SelectedValue converts to 0, so with no category selected the subcategories
            // of category 0 are requested.
            cmbSubcategoria.DataSource = Categoria.GetSubCategorias(Convert.ToInt32(cmbCategoria.SelectedValue));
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
        /// Editing the sale price recalculates the margin: costo 100 and precio 155 give 30.
        /// </summary>
        private void txtPrecioVenta_TextChanged(object sender, EventArgs e)
        {
            double costo, precio;
            // If either field is blank or not a number, TryParse fails and the margin keeps its
            // old text.
            if (!calculando && double.TryParse(txtCosto.Text, out costo) && double.TryParse(txtPrecioVenta.Text, out precio))
            {
                // Setting txtUtilidad.Text raises txtUtilidad_TextChanged at once;
                // CalcularPrecioVenta sees the flag and returns instead of rewriting this price.
                calculando = true;
                txtUtilidad.Text = Precio.getUtilidad(costo, precio).ToString();
                calculando = false;
            }
        }

        /// <summary>
        /// Editing the cost or the margin recalculates the sale price with the 19% tax: costo 100
        /// and utilidad 30 give 155.
        /// </summary>
        private void CalcularPrecioVenta()
        {
            double costo, utilidad;
            if (!calculando && double.TryParse(txtCosto.Text, out costo) && double.TryParse(txtUtilidad.Text, out utilidad))
            {
                calculando = true;
                // This 19 is the same rate btnAceptar_Click passes to CreaProducto, so the price
                // shown and the price stored use one rate.
                txtPrecioVenta.Text = Precio.getPrecioVenta(costo, utilidad, 19).ToString();
                calculando = false;
            }
        }

        private void btnImagen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialogo = new OpenFileDialog();
            dialogo.Filter = "Imágenes|*.png;*.jpg;*.jpeg;*.bmp;*.gif";
            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                // The ImageList holds each picture at its 256 by 256 ImageSize, and the label
                // counts every picture added so far, so two picked files show 2 imágenes.
                imgs.Images.Add(Image.FromFile(dialogo.FileName));
                lblImagenes.Text = imgs.Images.Count + " imágenes";
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The checks run in order: both required texts, then a duplicate bar code, then
            // creation. A code made only of spaces counts as missing.
            if (string.IsNullOrWhiteSpace(txtCodigo.Text) || string.IsNullOrWhiteSpace(txtDescripcion.Text))
            {
                MessageBox.Show("Debe ingresar el código de barras y la descripción.", "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (Producto.ExisteProducto(txtCodigo.Text))
            {
                MessageBox.Show("El código de barras ya existe.", "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                try
                {
                    // CreaProducto finds the brand with Single, so a new brand is created first.
                    if (!Producto.ExisteMarca(txtMarca.Text))
                        Producto.CrearMarca(txtMarca.Text);

                    // Costo, utilidad and precio are parsed again from the text. Text such as abc,
                    // or a utilidad such as 30.5 that Convert.ToInt32 rejects, throws here and
                    // goes to the catch. A brand created just above stays even when this call
                    // throws.
                    List<int> ids = Producto.CreaProducto(txtCodigo.Text, txtDescripcion.Text, (int)nudTipo.Value, txtMarca.Text,
                        txtComentarios.Text, (int)nudMinimo.Value, Convert.ToDouble(txtCosto.Text), Convert.ToInt32(txtUtilidad.Text), 19,
                        Convert.ToDouble(txtPrecioVenta.Text), (int)nudCantidad.Value, imgs, Convert.ToInt32(cmbSubcategoria.SelectedValue));

                    // The first returned id goes to Id and the second to IdPrecio, so the list
                    // needs at least two entries.
                    Id = ids[0];
                    IdPrecio = ids[1];
                    Codigo = txtCodigo.Text;
                    Desc = txtDescripcion.Text;
                    Marca = txtMarca.Text;
                    Costo = Convert.ToDouble(txtCosto.Text);
                    Cantidad = (int)nudCantidad.Value;
                    // Setting DialogResult closes the modal dialog with OK. Any failure skips this
                    // line, so OK always comes with the properties filled.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // An error from the brand or product calls, or from a number conversion, is
                    // shown here, and the dialog stays open for correction.
                    MessageBox.Show(ex.Message, "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
