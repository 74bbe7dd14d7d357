/*
 * Lists active suppliers in a read-only grid, narrows the list on each keystroke, and returns the
 * chosen supplier's id. The constructor and the search box both replace the grid's DataSource.
 * Seleccionar is the one path that reads the current row and closes with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// Search dialog for active suppliers. Choosing a row (double-click or Aceptar) sets
    /// IdProveedor and closes with OK; Cancelar closes without choosing.
    /// </summary>
    public class FrmProveedorBuscar : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox txtBuscar;
        private DataGridView dgv;
        private Button btnAceptar;
        private Button btnCancelar;

        public FrmProveedorBuscar()
        {
            InitializeComponent();
            // The same false argument is used on every reload, so the first list matches what a
            // blank search shows.
            dgv.DataSource = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(false);
        }

        public int IdProveedor { get; set; }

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
            dgv = new DataGridView();
            btnAceptar = new Button();
            btnCancelar = new Button();
            ((ISupportInitialize)dgv).BeginInit();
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
            txtBuscar.Size = new Size(551, 20);
            txtBuscar.TabIndex = 1;
            txtBuscar.TextChanged += txtBuscar_TextChanged;
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            alternatingStyle.BackColor = Color.FromArgb(192, 255, 192);
            dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Location = new Point(12, 38);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(600, 300);
            dgv.TabIndex = 2;
            dgv.CellDoubleClick += dgv_CellDoubleClick;
            // btnAceptar
            btnAceptar.Location = new Point(456, 344);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new Size(75, 23);
            btnAceptar.TabIndex = 3;
            btnAceptar.Text = "Aceptar";
            btnAceptar.UseVisualStyleBackColor = true;
            btnAceptar.Click += btnAceptar_Click;
            // btnCancelar
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new Point(537, 344);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(75, 23);
            btnCancelar.TabIndex = 4;
            btnCancelar.Text = "Cancelar";
            btnCancelar.UseVisualStyleBackColor = true;
            // FrmProveedorBuscar
            AcceptButton = btnAceptar;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancelar;
            ClientSize = new Size(624, 379);
            Controls.Add(btnCancelar);
            Controls.Add(btnAceptar);
            Controls.Add(dgv);
            Controls.Add(txtBuscar);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmProveedorBuscar";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Buscar proveedor";
            ((ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Blank text shows every active supplier; anything else filters by Rut, Nombre, Giro or
        /// Vendedor.
        /// </summary>
        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtBuscar.Text))
                dgv.DataSource = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(false);
            else
                dgv.DataSource = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedoresList(txtBuscar.Text, false);
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row (index -1) chooses nothing.
            if (e.RowIndex >= 0)
                Seleccionar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Seleccionar();
        }

        private void Seleccionar()
        {
            // CurrentRow is null when the grid has no rows, for example after a search that
            // matches nothing.
            if (dgv.CurrentRow != null)
            {
                // This needs the bound list to expose a ProveedorId column. Because AcceptButton
                // is btnAceptar, pressing Enter picks whichever row is current.
                IdProveedor = Convert.ToInt32(dgv.CurrentRow.Cells["ProveedorId"].Value);
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show("Debe seleccionar un proveedor.", "CentroVentas", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
