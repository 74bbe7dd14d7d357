using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CentroVentas.Funciones.Compras
{
    public partial class FrmCompras
    {
        private IContainer components;
        private DataGridView dgv;
        private Button button1;
        private Button BtnReporte;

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
            dgv = new DataGridView();
            button1 = new Button();
            BtnReporte = new Button();
            ((ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // dgv
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(224, 224, 224);
            dgv.AlternatingRowsDefaultCellStyle = alternatingStyle;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Dock = DockStyle.Top;
            dgv.Location = new Point(0, 0);
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.ReadOnly = true;
            dgv.RowHeadersVisible = false;
            dgv.RowTemplate.Height = 24;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.Size = new Size(784, 370);
            dgv.TabIndex = 0;
            // button1
            button1.Location = new Point(52, 397);
            button1.Name = "button1";
            button1.Size = new Size(196, 23);
            button1.TabIndex = 1;
            button1.Text = "Generar nueva compra";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // BtnReporte
            BtnReporte.Location = new Point(52, 426);
            BtnReporte.Name = "BtnReporte";
            BtnReporte.Size = new Size(196, 23);
            BtnReporte.TabIndex = 2;
            BtnReporte.Text = "Generar reporte compra seleccionada";
            BtnReporte.UseVisualStyleBackColor = true;
            BtnReporte.Click += BtnReporte_Click;
            // FrmCompras
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(784, 562);
            Controls.Add(BtnReporte);
            Controls.Add(button1);
            Controls.Add(dgv);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmCompras";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Administracion de compras";
            Load += FrmCompras_Load;
            ((ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);
        }
    }
}
