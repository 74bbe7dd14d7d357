/*
 * Edits per-user permissions through a checkbox tree. The tree is built once in the constructor.
 * Picking a user reloads every check from Permisos, and each later change to a check is written
 * straight back for that user. Selecting a node shows its function's description in the help box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Clases;

namespace CentroVentas.Funciones.Administracion
{
    /// <summary>
    /// Shows the permission tree of the picked user. Each node's check is its permisos value,
    /// and checking or unchecking a node stores 1 or 0 at once.
    /// </summary>
    public class FrmPermisos : Form
    {
        /// <summary>
        /// True while the checks are being loaded, so AfterCheck does not write them back.
        /// </summary>
        private bool _cargando;

        private IContainer components;
        private Label label1;
        private ComboBox cboUsuario;
        private TreeView arbol;
        private GroupBox groupBox1;
        private TextBox txtAyuda;

        public FrmPermisos()
        {
            InitializeComponent();
            // The tree is built before the users are bound, so the load started by the first user
            // selection has nodes to fill.
            Permisos.CrearEstructura(arbol);
            arbol.ExpandAll();
            // DisplayMember and ValueMember are set before DataSource, so SelectedValue, and
            // therefore Usuario, is the id column from the first selection on.
            cboUsuario.DisplayMember = "rut";
            cboUsuario.ValueMember = "id";
            cboUsuario.DataSource = CentroVentas.Clases.Usuarios.GetUsuariosComboBox().Tables["usuarios"];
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
            label1 = new Label();
            cboUsuario = new ComboBox();
            arbol = new TreeView();
            groupBox1 = new GroupBox();
            txtAyuda = new TextBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Name = "label1";
            label1.Size = new Size(46, 13);
            label1.TabIndex = 0;
            label1.Text = "Usuario:";
            // cboUsuario
            cboUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUsuario.Location = new Point(64, 12);
            cboUsuario.Name = "cboUsuario";
            cboUsuario.Size = new Size(200, 21);
            cboUsuario.TabIndex = 1;
            cboUsuario.SelectedIndexChanged += cboUsuario_SelectedIndexChanged;
            // arbol
            arbol.CheckBoxes = true;
            arbol.HideSelection = false;
            arbol.Location = new Point(12, 39);
            arbol.Name = "arbol";
            arbol.Size = new Size(280, 330);
            arbol.TabIndex = 2;
            arbol.AfterCheck += arbol_AfterCheck;
            arbol.AfterSelect += arbol_AfterSelect;
            // groupBox1
            groupBox1.Controls.Add(txtAyuda);
            groupBox1.Location = new Point(298, 33);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(274, 336);
            groupBox1.TabIndex = 3;
            groupBox1.TabStop = false;
            groupBox1.Text = "Ayuda";
            // txtAyuda
            txtAyuda.Location = new Point(9, 19);
            txtAyuda.Multiline = true;
            txtAyuda.Name = "txtAyuda";
            txtAyuda.ReadOnly = true;
            txtAyuda.Size = new Size(256, 308);
            txtAyuda.TabIndex = 0;
            // FrmPermisos
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 381);
            Controls.Add(groupBox1);
            Controls.Add(arbol);
            Controls.Add(cboUsuario);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "FrmPermisos";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Administrar permisos";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private int Usuario
        {
            // A null SelectedValue converts to 0, so with no user selected the reads and writes
            // target user 0.
            get { return Convert.ToInt32(cboUsuario.SelectedValue); }
        }

        /// <summary>
        /// CrearEstructura builds two levels: the windows and, under each, their functions.
        /// </summary>
        private void CargarPermisos()
        {
            _cargando = true;
            foreach (TreeNode nodo in arbol.Nodes)
            {
                // Each node's stored key is its Name, and that same Name is used when the check is
                // written back in arbol_AfterCheck.
                nodo.Checked = Permisos.getPermiso(Usuario, nodo.Name);
                foreach (TreeNode hijo in nodo.Nodes)
                {
                    hijo.Checked = Permisos.getPermiso(Usuario, hijo.Name);
                }
            }
            _cargando = false;
        }

        private void cboUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {
            CargarPermisos();
        }

        private void arbol_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!_cargando)
            {
                // Only the clicked node is stored. TreeView does not cascade checks, so checking a
                // window leaves the stored values of its functions unchanged.
                Permisos.SetValorPermiso(Usuario, Permisos.GetIdFuncion(e.Node.Name), e.Node.Checked ? 1 : 0);
            }
        }

        private void arbol_AfterSelect(object sender, TreeViewEventArgs e)
        {
            txtAyuda.Text = Permisos.GetDescripcionFuncion(e.Node.Name);
        }
    }
}
