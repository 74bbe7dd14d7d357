/*
 * A WPF page for registering a supplier. The user types a RUT and presses Enter. If a supplier
 * with that RUT exists, its data is shown read-only. Otherwise the RUT is validated, and the
 * fields and the chained region/province/comuna combos are unlocked. Accept checks the required
 * fields and shows the busy indicator while a background worker waits. When the worker finishes,
 * the page asks for confirmation if optional fields are blank, calls CrearProveedor and navigates
 * to the supplier list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Input;
using System.Threading;
using DrasaNo.Class.Funciones.Ubicacion;
using CommonDialog;

namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// Lógica de interacción para frmProveedorCrear.xaml
    /// </summary>
    public partial class FrmProveedorCrear : Page
    {

        /// <summary>
        /// One lookup instance shared by Page_Loaded, the RUT handler and both combo handlers,
        /// which use it for region, province and comuna name lists.
        /// </summary>
        DrasaNo.Class.Funciones.Ubicacion.Ubicacion ubi = new DrasaNo.Class.Funciones.Ubicacion.Ubicacion();

        
        public FrmProveedorCrear()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            txtRutProveedor.Focus();
            // Clearing first keeps the region list from doubling if Loaded fires more than once.
            cboRegion.Items.Clear();
            foreach (String region in ubi.GetRegiones())
            {
                cboRegion.Items.Add(region);
            }
            // Selecting index 0 raises cboRegion_SelectionChanged, which fills provinces and then
            // comunas, so all three combos hold values even while disabled.
            cboRegion.SelectedIndex = 0;
            // Accept stays off until a RUT that is not yet registered passes validation.
            btnAceptar.IsEnabled = false;

            //Disable Elements til rut its checked
            this.cboRegion.IsEnabled = false;
            this.cboProvincia.IsEnabled = false;
            this.cboComuna.IsEnabled = false;
        }

        private void txtRutProveedor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (!String.IsNullOrEmpty(txtRutProveedor.Text))
                {
                    // The existence check runs before RUT validation, so a stored RUT is displayed
                    // even if Valido would reject it.
                    if (DrasaNo.Class.Funciones.Proveedores.Proveedor.ExisteProveedor(txtRutProveedor.Text))
                    {
                        MessageBox.Show("Proveedor existe.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        var proveedor = DrasaNo.Class.Funciones.Proveedores.Proveedor.getProveedor(txtRutProveedor.Text);
                        // The RUT box stays enabled so another RUT can be looked up; every data
                        // field becomes read-only and the combos are disabled.
                        txtRutProveedor.IsEnabled = true;
                        txtNombreProveedor.IsReadOnly = true;
                        txtCatalogoProveedor.IsReadOnly = true;
                        txtContactoProveedor.IsReadOnly = true;
                        txtCorreoProveedor.IsReadOnly = true;
                        txtDireccion1Proveedor.IsReadOnly = true;
                        txtDireccion2Proveedor.IsReadOnly = true;
                        txtGiroProveedor.IsReadOnly = true;
                        txtNombreProveedor.IsReadOnly = true;
                        txtTelefonoProveedor.IsReadOnly = true;
                        txtWebProveedor.IsReadOnly = true;
                        txtComentariosProveedor.IsReadOnly = true;
                        this.cboRegion.IsEnabled = false;
                        this.cboProvincia.IsEnabled = false;
                        this.cboComuna.IsEnabled = false;
                        txtNombreProveedor.Text = proveedor.Nombre;
                        txtCatalogoProveedor.Text = proveedor.Catalogo;
                        txtContactoProveedor.Text = proveedor.Vendedor;
                        txtCorreoProveedor.Text = proveedor.Email;
                        txtDireccion1Proveedor.Text = proveedor.Direccion1;
                        txtDireccion2Proveedor.Text = proveedor.Direccion2;
                        txtGiroProveedor.Text = proveedor.Giro;
                        txtTelefonoProveedor.Text = proveedor.Telefono;
                        txtWebProveedor.Text = proveedor.Web;
                        txtComentariosProveedor.Text = proveedor.Comentarios;
                        // Each combo is replaced by a single item holding the supplier's stored
                        // location, and then its Text is set to that name.
                        cboRegion.Items.Clear();
                        cboRegion.Items.Add(proveedor.Comuna1.Provincia1.Region1.Nombre);
                        cboProvincia.Items.Clear();
                        cboProvincia.Items.Add(proveedor.Comuna1.Provincia1.Nombre);
                        cboComuna.Items.Clear();
                        cboComuna.Items.Add(proveedor.Comuna1.NombreComuna);
                        cboRegion.Text = proveedor.Comuna1.Provincia1.Region1.Nombre;
                        cboProvincia.Text = proveedor.Comuna1.Provincia1.Nombre;
                        cboComuna.Text = proveedor.Comuna1.NombreComuna;
                        // Keeps an existing supplier from being submitted as new.
                        btnAceptar.IsEnabled = false;
                    }
                    else
                    {
                        if (DrasaNo.Class.Funciones.Utiles.RUT.Valido(txtRutProveedor.Text))
                        {
                            // Locking the RUT box keeps the value that was checked as the one
                            // later sent to CrearProveedor.
                            txtRutProveedor.IsEnabled = false;
                            txtNombreProveedor.IsReadOnly = false;
                            txtCatalogoProveedor.IsReadOnly = false;
                            txtContactoProveedor.IsReadOnly = false;
                            txtCorreoProveedor.IsReadOnly = false;
                            txtDireccion1Proveedor.IsReadOnly = false;
                            txtDireccion2Proveedor.IsReadOnly = false;
                            txtGiroProveedor.IsReadOnly = false;
                            txtNombreProveedor.IsReadOnly = false;
                            txtTelefonoProveedor.IsReadOnly = false;
                            txtWebProveedor.IsReadOnly = false;
                            txtComentariosProveedor.IsReadOnly = false;
                            //Enable Disabled elements
                            this.cboRegion.IsEnabled = true;
                            this.cboProvincia.IsEnabled = true;
                            this.cboComuna.IsEnabled = true;

                            // The region list is rebuilt because an earlier lookup of an existing
                            // supplier may have left it with one entry; index 0 restarts the
                            // province/comuna cascade.
                            cboRegion.Items.Clear();
                            foreach (String region in ubi.GetRegiones())
                            {
                                cboRegion.Items.Add(region);
                            }
                            cboRegion.SelectedIndex = 0;
                            btnAceptar.IsEnabled = true;
                            txtNombreProveedor.Focus();
                        }
                        else
                        {
                            MessageBox.Show("Rut no valido.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Debes escribir un rut", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        private void cboRegion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ComboBox.ToString includes the item count, so this matches only when the combo
            // raising the event is empty, as right after Items.Clear(); then AddedItems is empty
            // and indexing it would throw.
            if (!(e.Source.ToString() == "System.Windows.Controls.ComboBox Items.Count:0"))
            {
                // The chosen region name fills cboProvincia; setting its SelectedIndex to 0 in
                // turn fires cboProvincia_SelectionChanged.
                String value = e.AddedItems[0].ToString();
                cboProvincia.Items.Clear();
                foreach (String provincia in ubi.GetProvincias(value))
                {
                    cboProvincia.Items.Add(provincia);
                }
                cboProvincia.SelectedIndex = 0;
            }
        }

        private void cboProvincia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(e.Source.ToString() == "System.Windows.Controls.ComboBox Items.Count:0"))
            {
                // Last link of the chain: the chosen province name fills cboComuna with its
                // comunas and selects the first.
                String value = e.AddedItems[0].ToString();
                cboComuna.Items.Clear();
                foreach (String comuna in ubi.GetComunas(value))
                {
                    cboComuna.Items.Add(comuna);
                }
                cboComuna.SelectedIndex = 0;
            }
        }

        private void btnAceptar_Click(object sender, RoutedEventArgs e)
        {
            // Name, giro, both addresses and contact are required; any blank one gives "Faltan
            // datos". Email, web, catalog, phone and comments are optional.
            Boolean ok = true;
            if (String.IsNullOrWhiteSpace(txtNombreProveedor.Text))
                ok = false;
            if (String.IsNullOrWhiteSpace(txtGiroProveedor.Text))
                ok = false;
            if (String.IsNullOrWhiteSpace(txtDireccion1Proveedor.Text))
                ok = false;
            if (String.IsNullOrWhiteSpace(txtDireccion2Proveedor.Text))
                ok = false;
            if (String.IsNullOrWhiteSpace(txtContactoProveedor.Text))
                ok = false;

            if (ok)
            {
                // DoWork only sleeps 100 × 25 ms, about 2.5 seconds, while the busy indicator
                // shows; the real work is done in RunWorkerCompleted.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (o, ea) =>
                {
                    for (int i = 0; i < 100; i++)
                    {
                        Thread.Sleep(25);
                    }
                };
                // RunWorkerCompleted runs on the thread that started the worker, here the UI
                // thread, which is why this handler can read the text boxes and show dialogs.
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    // Collects the blank optional fields; for example, blank email and phone give
                    // Opt = "- Email\n- Telefono\n".
                    List<String> optional = new List<string>();
                    if (String.IsNullOrWhiteSpace(txtCorreoProveedor.Text)) optional.Add("- Email");
                    if (String.IsNullOrWhiteSpace(txtWebProveedor.Text)) optional.Add("- Website");
                    if (String.IsNullOrWhiteSpace(txtCatalogoProveedor.Text)) optional.Add("- Catalogo");
                    if (String.IsNullOrWhiteSpace(txtTelefonoProveedor.Text)) optional.Add("- Telefono");
                    if (String.IsNullOrWhiteSpace(txtComentariosProveedor.Text)) optional.Add("- Comentarios");
                    String Opt = String.Empty;
                    foreach (string item in optional)
                    {
                        Opt += item + "\n";
                    }

                    if (optional.Count != 0)
                    {
                        // A Yes/No warning that lists the blank fields, defaults to No and has
                        // ButtonsDisabledDelay 3; only Yes goes on to create the supplier.
                        CustomDialog dialog = new CustomDialog(CustomDialogIcons.Warning)
                        {
                            Buttons = CustomDialogButtons.YesNo,
                            ButtonsDisabledDelay = 3,
                            Caption = "CentroVentas",
                            DefaultButton = CustomDialogResults.No,
                            FooterIcon = CustomDialogIcons.Question,
                            FooterText = "¿Desea continuar?",
                            InstructionHeading = "Existen datos sin llenar",
                            InstructionIcon = CustomDialogIcons.CommandSystem,
                            InstructionText = "Los siguientes datos no fueron establecidos:",
                            AdditionalDetailsText = Opt
                        };
                        CustomDialogResults result = dialog.Show();
                        if (result == CustomDialogResults.Yes)
                        {
                            try
                            {
                                // getComunaId turns the selected comuna name into the id that
                                // CrearProveedor takes; all other arguments are the raw text box
                                // values.
                                DrasaNo.Class.Funciones.Proveedores.Proveedor.CrearProveedor(
                                txtRutProveedor.Text,
                                this.txtNombreProveedor.Text,
                                this.txtGiroProveedor.Text,
                                this.txtContactoProveedor.Text,
                                this.txtTelefonoProveedor.Text,
                                this.txtDireccion1Proveedor.Text,
                                this.txtDireccion2Proveedor.Text,
                                DrasaNo.Class.Funciones.Ubicacion.Ubicacion.getComunaId(this.cboComuna.Text),
                                this.txtCorreoProveedor.Text,
                                this.txtWebProveedor.Text,
                                this.txtCatalogoProveedor.Text,
                                this.txtComentariosProveedor.Text);
                                //Cambios efectuados Exitosamente / Ir a Listado
                                MessageBox.Show("Operacion terminada.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                // On success the page navigates to the supplier list, passing an
                                // empty string.
                                NavigationService.GetNavigationService(this).Navigate(new FrmProveedorListar(String.Empty));
                            }
                            catch (Exception ex)
                            {
                                // Any exception from creation or navigation only shows its
                                // message, and the form stays filled for another try.
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    else
                    {
                        // With no blank optional fields the supplier is created without asking.
                        // This call repeats the one above, so changes to its arguments must be
                        // made in both places.
                        try
                        {
                            DrasaNo.Class.Funciones.Proveedores.Proveedor.CrearProveedor(
                            txtRutProveedor.Text,
                            this.txtNombreProveedor.Text,
                            this.txtGiroProveedor.Text,
                            this.txtContactoProveedor.Text,
                            this.txtTelefonoProveedor.Text,
                            this.txtDireccion1Proveedor.Text,
                            this.txtDireccion2Proveedor.Text,
                            DrasaNo.Class.Funciones.Ubicacion.Ubicacion.getComunaId(this.cboComuna.Text),
                            this.txtCorreoProveedor.Text,
                            this.txtWebProveedor.Text,
                            this.txtCatalogoProveedor.Text,
                            this.txtComentariosProveedor.Text);
                            //Cambios efectuados Exitosamente / Ir a Listado
                            MessageBox.Show("Operacion terminada.", "CentroVentas", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            NavigationService.GetNavigationService(this).Navigate(new FrmProveedorListar(String.Empty));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    // Reached on every path, including No and errors, so the indicator is cleared;
                    // the confirmation dialog appears while it is still on.
                    Busy.IsBusy = false;
                };
                // The indicator is set before the worker starts so it is visible for the whole
                // wait.
                Busy.IsBusy = true;
                worker.RunWorkerAsync();
            }
            else
            {
                // Shown when any required field is blank; nothing is started and the busy
                // indicator is not touched.
                MessageBox.Show("Faltan datos", "JalsaRio", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
