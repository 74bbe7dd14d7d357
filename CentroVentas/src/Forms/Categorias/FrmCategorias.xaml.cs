/*
 * Page for managing product categories and their subcategories. It lists the categories, shows the
 * subcategories of the selected one, and adds new entries of either kind after a duplicate check
 * by name. Every add path, whether it succeeds or not, calls GetCategorias. Its reset to the first
 * row raises SelectionChanged, and that handler parses the selected row's text to set
 * _idCategoria, the shared state the subcategory button reads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Data;
using DrasaNo.Class.Funciones.Proveedores;

namespace CentroVentas.Forms.Categorias
{
    /// <summary>
    /// Interaction logic for FrmCategorias.xaml
    /// </summary>
    public partial class FrmCategorias : Page
    {
        /// <summary>
        /// Id of the category whose subcategories are shown. It is written only by
        /// CategoriasList_SelectionChanged and read by the subcategory add handler, and it stays 0
        /// until the first selection.
        /// </summary>
        private int _idCategoria = 0;
        public FrmCategorias()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Collapsing the id column to zero width keeps the id in each row object, where
            // SelectionChanged reads it, while only the name is visible; the name column takes the
            // full width of the list.
            IdCategoria.Width = 0;
            NombreCategoria.Width = CategoriasList.ActualWidth;
            GetCategorias();
        }

        private void btnAddCategoria_Click(object sender, RoutedEventArgs e)
        {
            // Blank or whitespace-only names are rejected before any storage call, and focus
            // returns to the text box.
            if (string.IsNullOrWhiteSpace(txtNombreCategoria.Text))
            {
                MessageBox.Show("Debe escribir un nombre");
                txtNombreCategoria.Focus();
            }
            else {
                // The duplicate check runs first. A failed create shows the exception text, and
                // both that case and the duplicate case still reload the list so the view matches
                // storage.
                if (!Categoria.ExisteCategoria(txtNombreCategoria.Text)) { 
                    try
                    {
                        Categoria.CrearCategoria(txtNombreCategoria.Text);
                        // Reloading selects row 0 again, so after an add the selection and
                        // _idCategoria move back to the first category.
                        GetCategorias();
                    }
                    catch (Exception ex)
                    {
                        GetCategorias();
                        MessageBox.Show(ex.Message);
                    }
                }else
                {
                    GetCategorias();
                    MessageBox.Show("Categoria ya existe");
                    txtNombreCategoria.Focus();
                }
            }
        }

        private void btnAddSubcategoria_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNombreSubCategoria.Text))
            {
                MessageBox.Show("Debe escribir un nombre");
                txtNombreSubCategoria.Focus();
            }
            else
            {
                // Uses _idCategoria, so the subcategory goes to whichever category was last selected.
                if (!Categoria.ExisteSubCategoria(txtNombreSubCategoria.Text, this._idCategoria))
                {
                    try
                    {
                        // After the subcategory is created, GetCategorias resets the selection to
                        // the first category, so the subcategory list then shows that category's
                        // entries, not necessarily the one just added to.
                        Categoria.CrearSubCategoria(txtNombreSubCategoria.Text, this._idCategoria);
                        GetCategorias();
                    }
                    catch (Exception ex)
                    {
                        GetCategorias();
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    GetCategorias();
                    MessageBox.Show("SubCategoria ya existe");
                    txtNombreSubCategoria.Focus();
                }
            }
        }

        /// <summary>
        /// Rebuilds the category list from storage and selects the first row, which raises
        /// SelectionChanged and so reloads the subcategory list and _idCategoria.
        /// </summary>
        private void GetCategorias()
        {
            CategoriasList.Items.Clear();
            List<CategoriaProducto> CategoriaList = Categoria.GetCategorias();
            foreach (CategoriaProducto item in CategoriaList)
            {
                CategoriasList.Items.Add(new { item.IdCategoria, item.NombreCategoria });
            }
            CategoriasList.SelectedIndex = 0;
        }

        /// <summary>
        /// Refills the subcategory list for the selected category. When the selected row cannot be
        /// read (for example after Items.Clear leaves no selection), _idCategoria and the list fall back
        /// to Categoria.GetFirstItemCategoria() and its subcategories.
        /// </summary>
        private void CategoriasList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SubcategoriasList.Items.Clear();
            IdSubCategoria.Width = 0;
            NombreSubCategoria.Width = this.SubcategoriasList.ActualWidth - 5;
            try
            {
                string objeto_fila = CategoriasList.SelectedItem.ToString();
                // The anonymous row prints as { IdCategoria = 3, NombreCategoria = Bebidas };
                // these four replacements turn it into
                // {"IdCategoria":"3","NombreCategoria":"Bebidas"}, with every value quoted as a
                // string.
                objeto_fila = objeto_fila.Replace(", ", "\",\"");
                objeto_fila = objeto_fila.Replace("{ ", "{\"");
                objeto_fila = objeto_fila.Replace(" = ", "\":\"");
                objeto_fila = objeto_fila.Replace(" }", "\"}");

                List<string> info = DrasaNo.Class.Funciones.Proveedores.Proveedor.LeerProveedorJson(objeto_fila);
                // The first parsed value is the id, because IdCategoria is the first property of
                // the row object; Convert.ToInt32 turns "3" into 3.
                _idCategoria = Convert.ToInt32(info[0]);
                var SubCategoriaList = Categoria.GetSubCategorias(Convert.ToInt32(info[0]));
                foreach (SubcategoriaProducto item in SubCategoriaList)
                {
                    SubcategoriasList.Items.Add(new { item.IdSubcategoria, item.NombreSubcategoria });
                }
                SubcategoriasList.SelectedIndex = 0;
            }
            catch (Exception)
            {
                _idCategoria = Categoria.GetFirstItemCategoria();
                var SubCategoriaList = Categoria.GetSubCategorias(_idCategoria);
                foreach (SubcategoriaProducto item in SubCategoriaList)
                {
                    SubcategoriasList.Items.Add(new { item.IdSubcategoria, item.NombreSubcategoria });
                }
                SubcategoriasList.SelectedIndex = 0;
            }
        }

    }
}
