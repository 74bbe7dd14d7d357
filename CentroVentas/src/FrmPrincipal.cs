/*
 * Main window of the sales program. The constructor shows a splash screen on a second thread while
 * it builds the controls. Load then checks the database through DataBase and, when the check
 * reports a connection, runs a modal login that stores the user's id in IdUsuario and enables or
 * disables the business menus. The menu handlers open child windows inside this MDI container,
 * passing IdUsuario to those that take it, and most of them reuse an open child found by Name.
 * Logging out or disconnecting disposes the MDI children and runs the login again, while a timer
 * keeps the date and time labels current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Clases.Utiles;
using CentroVentas.Core;
using CentroVentas.Funciones.Administracion;
using CentroVentas.Funciones.Compras;
using CentroVentas.Funciones.Productos;
using CentroVentas.Funciones.Proveedores;
using CentroVentas.Funciones.Usuarios;
using CentroVentas.Funciones.Ventas;
using CentroVentas.Properties;


namespace CentroVentas
{
    /// <summary>
    /// Holds the session state in IdUsuario and the status labels, and is the MDI parent of the
    /// purchase, sale, supplier and user windows opened from its menus.
    /// </summary>
    public class FrmPrincipal : Form
    {
        /// <summary>
        /// Container that owns Timer_Status. It is created in InitializeComponent and released in
        /// Dispose.
        /// </summary>
        private IContainer components;
        private ToolStrip Barra;
        private ToolStripButton Barra_Salir;
        private StatusStrip statusStrip1;
        private MenuStrip PrincipalMenu;
        private ToolStripMenuItem archivoToolStripMenuItem;
        /// <summary>
        /// MenuProveedores, MenuAdministracion and MenuCompraVenta are the three top menus that
        /// Login enables after an accepted login and disables after a cancelled one. Archivo is
        /// never changed, so logout and exit stay reachable.
        /// </summary>
        private ToolStripMenuItem MenuProveedores;
        private ToolStripMenuItem MenuProveedoresAdministracionDeProveedores;
        private ToolStripMenuItem MenuAdministracion;
        private ToolStripMenuItem MenuAdministracionUsuarios;
        private ToolStripMenuItem MenuAdministracionUsuariosAgregar;
        private ToolStripMenuItem MenuAdministracionUsuariosAdministracionDePermisos;
        private ToolStripMenuItem MenuCompraVenta;
        private ToolStripMenuItem MenuCompraVentasCompras;
        private ToolStripMenuItem MenuCompraVentasComprasAdministraciondeCompras;
        private ToolStripStatusLabel Principal_Hora;
        private ToolStripStatusLabel Principal_Fecha;
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread and can write the status labels
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer Timer_Status;
        /// <summary>
        /// Shows the database check result: orange "Cargando..." until Load runs, then red or
        /// green.
        /// </summary>
        private ToolStripStatusLabel Principal_BD;
        private ToolStripStatusLabel Principal_Usuario;
        private ToolStripButton Principal_Botones_Desconectar;
        private ToolStripMenuItem MenuComprasVentasVentas;
        private ToolStripMenuItem ventaToolStripMenuItem;
        private ToolStripMenuItem MenuCompraVentasComprasNuevaCompra;
        private ToolStripMenuItem MenuAdministracionUsuariosModificar;
        private ToolStripMenuItem MenuCompraVentasComprasConfirmarOrdenDeCompra;
        private ToolStripMenuItem cerrarSesiónToolStripMenuItem;
        private ToolStripMenuItem salirToolStripMenuItem;

        /// <summary>
        /// Id of the logged-in user, passed to the purchase, sale and supplier windows. It is 0
        /// while no user is logged in.
        /// </summary>
        public Int32 IdUsuario;

        /// <summary>
        /// Disposes the component container, and with it the timer, when disposing is true, then
        /// lets the base Form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only null if InitializeComponent never assigned it, for example when
            // construction failed before that call.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// IsMdiContainer is set here, so the child windows opened from the menus live inside this
        /// form. Barra_Salir and the Salir menu item both ask for confirmation before exiting.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmPrincipal));
            Barra = new ToolStrip();
            Barra_Salir = new ToolStripButton();
            Principal_Botones_Desconectar = new ToolStripButton();
            statusStrip1 = new StatusStrip();
            Principal_Fecha = new ToolStripStatusLabel();
            Principal_Hora = new ToolStripStatusLabel();
            Principal_BD = new ToolStripStatusLabel();
            Principal_Usuario = new ToolStripStatusLabel();
            PrincipalMenu = new MenuStrip();
            archivoToolStripMenuItem = new ToolStripMenuItem();
            cerrarSesiónToolStripMenuItem = new ToolStripMenuItem();
            salirToolStripMenuItem = new ToolStripMenuItem();
            MenuProveedores = new ToolStripMenuItem();
            MenuProveedoresAdministracionDeProveedores = new ToolStripMenuItem();
            MenuAdministracion = new ToolStripMenuItem();
            MenuAdministracionUsuarios = new ToolStripMenuItem();
            MenuAdministracionUsuariosAgregar = new ToolStripMenuItem();
            MenuAdministracionUsuariosModificar = new ToolStripMenuItem();
            MenuAdministracionUsuariosAdministracionDePermisos = new ToolStripMenuItem();
            MenuCompraVenta = new ToolStripMenuItem();
            MenuCompraVentasCompras = new ToolStripMenuItem();
            MenuCompraVentasComprasAdministraciondeCompras = new ToolStripMenuItem();
            MenuCompraVentasComprasNuevaCompra = new ToolStripMenuItem();
            MenuCompraVentasComprasConfirmarOrdenDeCompra = new ToolStripMenuItem();
            MenuComprasVentasVentas = new ToolStripMenuItem();
            ventaToolStripMenuItem = new ToolStripMenuItem();
            Timer_Status = new System.Windows.Forms.Timer(components);
            Barra.SuspendLayout();
            statusStrip1.SuspendLayout();
            PrincipalMenu.SuspendLayout();
            SuspendLayout();
            // 
            // Barra
            // 
            Barra.ImageScalingSize = new Size(32, 32);
            Barra.Items.AddRange(new ToolStripItem[] {
                Barra_Salir,
                Principal_Botones_Desconectar});
            Barra.Location = new Point(0, 24);
            Barra.Name = "Barra";
            Barra.Size = new Size(910, 39);
            Barra.TabIndex = 1;
            Barra.Text = "toolStrip1";
            Barra.ItemClicked += new ToolStripItemClickedEventHandler(Barra_ItemClicked);
            // 
            // Barra_Salir
            // 
            Barra_Salir.Alignment = ToolStripItemAlignment.Right;
            Barra_Salir.DisplayStyle = ToolStripItemDisplayStyle.Image;
            Barra_Salir.Image = (Image)resources.GetObject("Barra_Salir.Image");
            Barra_Salir.ImageTransparentColor = Color.Magenta;
            Barra_Salir.Name = "Barra_Salir";
            Barra_Salir.Size = new Size(36, 36);
            Barra_Salir.Text = "toolStripButton1";
            Barra_Salir.Click += new EventHandler(Barra_Salir_Click);
            // 
            // Principal_Botones_Desconectar
            // 
            Principal_Botones_Desconectar.Alignment = ToolStripItemAlignment.Right;
            Principal_Botones_Desconectar.DisplayStyle = ToolStripItemDisplayStyle.Image;
            Principal_Botones_Desconectar.Image = Resources.IMG_LOGOUT;
            Principal_Botones_Desconectar.ImageTransparentColor = Color.Magenta;
            Principal_Botones_Desconectar.Name = "Principal_Botones_Desconectar";
            Principal_Botones_Desconectar.Size = new Size(36, 36);
            Principal_Botones_Desconectar.Text = "Desconectar";
            Principal_Botones_Desconectar.Click += new EventHandler(Principal_Botones_Desconectar_Click);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
                Principal_Fecha,
                Principal_Hora,
                Principal_BD,
                Principal_Usuario});
            statusStrip1.Location = new Point(0, 540);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new Size(910, 22);
            statusStrip1.TabIndex = 3;
            statusStrip1.Text = "statusStrip1";
            // 
            // Principal_Fecha
            // 
            Principal_Fecha.Image = Resources.IMG_DATE;
            Principal_Fecha.Name = "Principal_Fecha";
            Principal_Fecha.Size = new Size(54, 17);
            Principal_Fecha.Text = "Fecha";
            // 
            // Principal_Hora
            // 
            Principal_Hora.Image = Resources.IMG_TIME;
            Principal_Hora.Name = "Principal_Hora";
            Principal_Hora.Size = new Size(49, 17);
            Principal_Hora.Text = "Hora";
            // 
            // Principal_BD
            // 
            Principal_BD.Image = Resources.IMG_ORANGE;
            Principal_BD.Name = "Principal_BD";
            Principal_BD.Size = new Size(84, 17);
            Principal_BD.Text = "Cargando...";
            // 
            // Principal_Usuario
            // 
            Principal_Usuario.Image = Resources.IMG_USER;
            Principal_Usuario.Name = "Principal_Usuario";
            Principal_Usuario.Size = new Size(63, 17);
            Principal_Usuario.Text = "Usuario";
            // 
            // PrincipalMenu
            // 
            PrincipalMenu.Items.AddRange(new ToolStripItem[] {
                archivoToolStripMenuItem,
                MenuProveedores,
                MenuAdministracion,
                MenuCompraVenta});
            PrincipalMenu.Location = new Point(0, 0);
            PrincipalMenu.Name = "PrincipalMenu";
            PrincipalMenu.Size = new Size(910, 24);
            PrincipalMenu.TabIndex = 4;
            PrincipalMenu.Text = "menuStrip1";
            // 
            // archivoToolStripMenuItem
            // 
            archivoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                cerrarSesiónToolStripMenuItem,
                salirToolStripMenuItem});
            archivoToolStripMenuItem.Name = "archivoToolStripMenuItem";
            archivoToolStripMenuItem.Size = new Size(60, 20);
            archivoToolStripMenuItem.Text = "Archivo";
            // 
            // cerrarSesiónToolStripMenuItem
            // 
            cerrarSesiónToolStripMenuItem.Name = "cerrarSesiónToolStripMenuItem";
            cerrarSesiónToolStripMenuItem.Size = new Size(142, 22);
            cerrarSesiónToolStripMenuItem.Text = "Cerrar sesión";
            cerrarSesiónToolStripMenuItem.Click += new EventHandler(cerrarSesiónToolStripMenuItem_Click);
            // 
            // salirToolStripMenuItem
            // 
            salirToolStripMenuItem.Name = "salirToolStripMenuItem";
            salirToolStripMenuItem.Size = new Size(142, 22);
            salirToolStripMenuItem.Text = "Salir";
            salirToolStripMenuItem.Click += new EventHandler(salirToolStripMenuItem_Click);
            // 
            // MenuProveedores
            // 
            MenuProveedores.DropDownItems.AddRange(new ToolStripItem[] {
                MenuProveedoresAdministracionDeProveedores});
            MenuProveedores.Name = "MenuProveedores";
            MenuProveedores.Size = new Size(84, 20);
            MenuProveedores.Text = "Proveedores";
            // 
            // MenuProveedoresAdministracionDeProveedores
            // 
            MenuProveedoresAdministracionDeProveedores.Name = "MenuProveedoresAdministracionDeProveedores";
            MenuProveedoresAdministracionDeProveedores.Size = new Size(239, 22);
            MenuProveedoresAdministracionDeProveedores.Text = "Administracion de proveedores";
            MenuProveedoresAdministracionDeProveedores.Click += new EventHandler(MenuProveedoresAdministracionDeProveedores_Click);
            // 
            // MenuAdministracion
            // 
            MenuAdministracion.DropDownItems.AddRange(new ToolStripItem[] {
                MenuAdministracionUsuarios});
            MenuAdministracion.Name = "MenuAdministracion";
            MenuAdministracion.Size = new Size(100, 20);
            MenuAdministracion.Text = "Administracion";
            // 
            // MenuAdministracionUsuarios
            // 
            MenuAdministracionUsuarios.DropDownItems.AddRange(new ToolStripItem[] {
                MenuAdministracionUsuariosAgregar,
                MenuAdministracionUsuariosModificar,
                MenuAdministracionUsuariosAdministracionDePermisos});
            MenuAdministracionUsuarios.Name = "MenuAdministracionUsuarios";
            MenuAdministracionUsuarios.Size = new Size(119, 22);
            MenuAdministracionUsuarios.Text = "Usuarios";
            // 
            // MenuAdministracionUsuariosAgregar
            // 
            MenuAdministracionUsuariosAgregar.Name = "MenuAdministracionUsuariosAgregar";
            MenuAdministracionUsuariosAgregar.Size = new Size(187, 22);
            MenuAdministracionUsuariosAgregar.Text = "Agregar usuario";
            MenuAdministracionUsuariosAgregar.Click += new EventHandler(MenuAdministracionUsuariosAdministracionDeUsuarios_Click);
            // 
            // MenuAdministracionUsuariosModificar
            // 
            MenuAdministracionUsuariosModificar.Name = "MenuAdministracionUsuariosModificar";
            MenuAdministracionUsuariosModificar.Size = new Size(187, 22);
            MenuAdministracionUsuariosModificar.Text = "Modificar usuarios.";
            MenuAdministracionUsuariosModificar.Click += new EventHandler(usuariosToolStripMenuItem_Click);
            // 
            // MenuAdministracionUsuariosAdministracionDePermisos
            // 
            MenuAdministracionUsuariosAdministracionDePermisos.Name = "MenuAdministracionUsuariosAdministracionDePermisos";
            MenuAdministracionUsuariosAdministracionDePermisos.Size = new Size(187, 22);
            MenuAdministracionUsuariosAdministracionDePermisos.Text = "Administrar permisos";
            MenuAdministracionUsuariosAdministracionDePermisos.Click += new EventHandler(MenuAdministracionUsuariosAdministracionDePermisos_Click);
            // 
            // MenuCompraVenta
            // 
            MenuCompraVenta.DropDownItems.AddRange(new ToolStripItem[] {
                MenuCompraVentasCompras,
                MenuComprasVentasVentas});
            MenuCompraVenta.Name = "MenuCompraVenta";
            MenuCompraVenta.Size = new Size(107, 20);
            MenuCompraVenta.Text = "Compras/Ventas";
            // 
            // MenuCompraVentasCompras
            // 
            MenuCompraVentasCompras.DropDownItems.AddRange(new ToolStripItem[] {
                MenuCompraVentasComprasAdministraciondeCompras,
                MenuCompraVentasComprasNuevaCompra,
                MenuCompraVentasComprasConfirmarOrdenDeCompra});
            MenuCompraVentasCompras.Name = "MenuCompraVentasCompras";
            MenuCompraVentasCompras.Size = new Size(122, 22);
            MenuCompraVentasCompras.Text = "Compras";
            // 
            // MenuCompraVentasComprasAdministraciondeCompras
            // 
            MenuCompraVentasComprasAdministraciondeCompras.Name = "MenuCompraVentasComprasAdministraciondeCompras";
            MenuCompraVentasComprasAdministraciondeCompras.Size = new Size(222, 22);
            MenuCompraVentasComprasAdministraciondeCompras.Text = "Administracion de compras";
            MenuCompraVentasComprasAdministraciondeCompras.Click += new EventHandler(MenuCompraVentasComprasAdministraciondeCompras_Click);
            // 
            // MenuCompraVentasComprasNuevaCompra
            // 
            MenuCompraVentasComprasNuevaCompra.Name = "MenuCompraVentasComprasNuevaCompra";
            MenuCompraVentasComprasNuevaCompra.Size = new Size(222, 22);
            MenuCompraVentasComprasNuevaCompra.Text = "Nueva compra";
            MenuCompraVentasComprasNuevaCompra.Click += new EventHandler(MenuCompraVentasComprasNuevaCompra_Click);
            // 
            // MenuCompraVentasComprasConfirmarOrdenDeCompra
            // 
            MenuCompraVentasComprasConfirmarOrdenDeCompra.Name = "MenuCompraVentasComprasConfirmarOrdenDeCompra";
            MenuCompraVentasComprasConfirmarOrdenDeCompra.Size = new Size(222, 22);
            MenuCompraVentasComprasConfirmarOrdenDeCompra.Text = "Confirmar orden de compra";
            MenuCompraVentasComprasConfirmarOrdenDeCompra.Click += new EventHandler(MenuCompraVentasComprasConfirmarOrdenDeCompra_Click);
            // 
            // MenuComprasVentasVentas
            // 
            MenuComprasVentasVentas.DropDownItems.AddRange(new ToolStripItem[] {
                ventaToolStripMenuItem});
            MenuComprasVentasVentas.Name = "MenuComprasVentasVentas";
            MenuComprasVentasVentas.Size = new Size(122, 22);
            MenuComprasVentasVentas.Text = "Ventas";
            // 
            // ventaToolStripMenuItem
            // 
            ventaToolStripMenuItem.Name = "ventaToolStripMenuItem";
            ventaToolStripMenuItem.Size = new Size(140, 22);
            ventaToolStripMenuItem.Text = "Nueva venta";
            ventaToolStripMenuItem.Click += new EventHandler(ventaToolStripMenuItem_Click);
            // 
            // Timer_Status
            // 
            Timer_Status.Enabled = true;
            Timer_Status.Tick += new EventHandler(timer1_Tick);
            // 
            // FrmPrincipal
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(910, 562);
            Controls.Add(statusStrip1);
            Controls.Add(Barra);
            Controls.Add(PrincipalMenu);
            Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            MainMenuStrip = PrincipalMenu;
            MinimumSize = new Size(640, 480);
            Name = "FrmPrincipal";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Principal";
            Load += new EventHandler(Principal_Load);
            Barra.ResumeLayout(false);
            Barra.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            PrincipalMenu.ResumeLayout(false);
            PrincipalMenu.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The splash screen runs its own message loop on a separate thread so it stays responsive
        /// while this thread sleeps and builds the controls. It stays up at least 3000 ms plus the
        /// time InitializeComponent takes, and Abort then ends that thread.
        /// </summary>
        public FrmPrincipal()
        {
            // The thread is not marked as background, so while it runs it keeps the process alive.
            var thrSplash = new Thread(SplashScreen);
            thrSplash.Start();
            Thread.Sleep(3000);

            InitializeComponent();
            thrSplash.Abort();
        }

        /// <summary>
        /// Runs when the form is first shown. The window title is built here rather than in the
        /// designer.
        /// </summary>
        private void Principal_Load(object sender, EventArgs e)
        {
            // ProductName and ProductVersion come from the assembly attributes.
            Text = ProductName + " v" + ProductVersion;

            WindowState = FormWindowState.Maximized;
            // The value returned by comprobarIntegridad on this object picks the status label
            // image and text and decides whether a login is offered.
            var db = DataBase.GetInstance();
            // comprobarIntegridad returns 0 when the configuration file is missing, 2 when the
            // database connection fails and 1 when connected. Only 1 leads to the login. Any other
            // value matches no case, so the status label keeps "Cargando..." with the orange image
            // and no login is shown.
            switch (db.comprobarIntegridad())
            {
                case 0:
                    {
                        Principal_BD.Image = Resources.IMG_RED;
                        Principal_BD.Text = "ERROR EN LA CONFIGURACIÓN";
                        Utilidades.mensaje(TipoMensaje.ERROR, "El archivo de configuración no se encuentra.\n Póngase en contacto con un administrador.", 1);
                        // Exit is requested from inside Load, so the message box is shown first
                        // and the window is not used after it.
                        Application.Exit();
                        break;
                    }
                case 2:
                    {
                        Principal_BD.Image = Resources.IMG_RED;
                        Principal_BD.Text = "ERROR EN LA BASE DE DATOS";
                        Utilidades.mensaje(TipoMensaje.ERROR, "No se logro conectar a la BD.\n Póngase en contacto con un administrador.", 1);
                        Application.Exit();
                        break;
                    }
                case 1:
                    {
                        Principal_BD.Image = Resources.IMG_GREEN;
                        Principal_BD.Text = "CONECTADO!";
                        Principal_Usuario.Text = "Login";
                        // Login shows a modal dialog, so Load does not return until the user
                        // accepts or cancels.
                        Login();
                        break;
                    }
            }
        }

        /// <summary>
        /// Modal login. IdUsuario and the user label are set only when the dialog returns OK. On
        /// cancel, IdUsuario is 0, the label stays "LOGIN" and the menus but Archivo are disabled.
        /// </summary>
        private void Login()
        {
            // A new FrmLogin is created on each call, so a second login after a disconnect starts
            // from a fresh dialog.
            var fLogin = new FrmLogin();
            Principal_Usuario.Text = "LOGIN";
            // Reset before the dialog so that a cancelled login leaves 0 rather than the id of the
            // previous user.
            IdUsuario = 0;
            var aceptado = fLogin.ShowDialog() == DialogResult.OK;
            if (aceptado)
            {
                // Id and Nombre come from the Usuarios object built from the name that FrmLogin
                // reports.
                var usr = new Usuarios(fLogin.usuario);
                IdUsuario = usr.Id;
                Principal_Usuario.Text = usr.Nombre;
            }
            // Chained assignment: all three menus receive the same value. An accepted login gives
            // true to all three, and a cancel gives false to all three.
            MenuProveedores.Enabled = MenuAdministracion.Enabled = MenuCompraVenta.Enabled = aceptado;
        }

        /// <summary>
        /// Thread body for thrSplash. Application.Run starts a message loop on that thread, which
        /// lasts until the splash form closes or the thread is aborted.
        /// </summary>
        private void SplashScreen()
        {
            Application.Run(new CentroVentas.Core.SplashScreen());
        }

        /// <summary>
        /// Only a Yes answer exits. Any other answer returns with nothing changed.
        /// </summary>
        private void Barra_Salir_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("¿Está seguro de que desea salir?", ProductName, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        private void MenuProveedoresAdministracionDeProveedores_Click(object sender, EventArgs e)
        {
            // Reuse pattern used by the menu handlers: an open child whose Name equals the given
            // string is brought to front instead of opening a second copy. The string must match
            // the form's Name property, or a new instance opens on every click.
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FrmProveedores")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            // The child receives IdUsuario at creation and keeps that value, which is why logout
            // disposes the children instead of updating them.
            FrmProveedores frmConfigurar = new FrmProveedores(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Opens the permissions window without a user id, unlike the purchase and supplier
        /// windows.
        /// </summary>
        private void MenuAdministracionUsuariosAdministracionDePermisos_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FrmPermisos")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmPermisos frmConfigurar = new FrmPermisos();
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Same lookup and FunComprasCrear creation as MenuCompraVentasComprasNuevaCompra_Click.
        /// </summary>
        private void generarNuevaCompraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunComprasCrear")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FunComprasCrear frmConfigurar = new FunComprasCrear(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Opens FunProductosCrear modally and outside the MDI area. ShowDialog blocks this window
        /// until that dialog closes.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            FunProductosCrear funProductosCrear = new FunProductosCrear(false);
            funProductosCrear.ShowDialog();   
        }

        private void MenuCompraVentasComprasAdministraciondeCompras_Click(object sender, EventArgs e)
        {
            // Opens as a separate top-level window rather than an MDI child, with no check for an
            // open copy, so each click creates another one.
            FrmCompras frmCompras = new FrmCompras(IdUsuario);
            // This window is not in MdiChildren, so the logout and disconnect loops do not dispose
            // it.
            frmCompras.Show();
        }

        /// <summary>
        /// The timer is enabled in the designer with the default interval, so the labels show
        /// "Fecha" and "Hora" until the first tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick reads DateTime.Now again. With the default 100 ms interval, the displayed
            // seconds trail the clock by at most about one interval. Both strings follow the
            // current culture's formats.
            Principal_Fecha.Text = DateTime.Now.ToShortDateString();
            Principal_Hora.Text = DateTime.Now.ToLongTimeString();
        }

        /// <summary>
        /// Disconnect button handler: it tears down the open MDI children and starts a new login.
        /// </summary>
        private void Principal_Botones_Desconectar_Click(object sender, EventArgs e)
        {
            try
            {
                // Every MDI child is disposed before the new login, so the next user does not
                // inherit windows opened with the previous IdUsuario.
                foreach (var hijo in MdiChildren)
                {
                    hijo.Dispose();
                }
                Login();
            }
            catch (Exception)
            {
                // Any exception from disposing a child or from Login is only reported. IdUsuario
                // and the menus keep whatever state they had reached when it was thrown.
                Utilidades.mensaje(TipoMensaje.ERROR, "Hubo un problema", 1000);
            }
        }

        /// <summary>
        /// The Barra items are handled by their own Click handlers, so this ItemClicked handler
        /// does nothing.
        /// </summary>
        private void Barra_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Activates an open child named "FunVentasCrear" if there is one, and otherwise opens a
        /// new FrmVenta for the current IdUsuario.
        /// </summary>
        private void MenuComprasVentasVentasModuloVenta_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunVentasCrear")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmVenta frmConfigurar = new FrmVenta(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Same lookup by the name "FunVentas" and the same FrmVenta creation as
        /// ventaToolStripMenuItem_Click.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunVentas")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmVenta frmConfigurar = new FrmVenta(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Handler for the "Nueva venta" item. It reuses a child named "FunVentas", and otherwise
        /// opens FrmVenta with IdUsuario.
        /// </summary>
        private void ventaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunVentas")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmVenta frmConfigurar = new FrmVenta(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Handler for "Nueva compra". A child named "FunComprasCrear" is reused, and otherwise a
        /// new purchase window is opened for IdUsuario.
        /// </summary>
        private void MenuCompraVentasComprasNuevaCompra_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunComprasCrear")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FunComprasCrear frmConfigurar = new FunComprasCrear(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Wired to the "Agregar usuario" item. It reuses a child named "FunUsuariosAgregar" or
        /// opens a new one, without a user id.
        /// </summary>
        private void MenuAdministracionUsuariosAdministracionDeUsuarios_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FunUsuariosAgregar")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FunUsuariosAgregar frmConfigurar = new FunUsuariosAgregar();
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Wired to the "Modificar usuarios." item. It reuses an open FrmUsuarioModificar by name
        /// or creates one.
        /// </summary>
        private void usuariosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FrmUsuarioModificar")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmUsuarioModificar frmConfigurar = new FrmUsuarioModificar();
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
        }

        /// <summary>
        /// Handler for "Confirmar orden de compra". It is the only MDI handler here that maximizes
        /// the child it opens; a reused child is only activated.
        /// </summary>
        private void MenuCompraVentasComprasConfirmarOrdenDeCompra_Click(object sender, EventArgs e)
        {
            foreach (Form frmInstance in MdiChildren)
            {
                if (frmInstance.Name == "FrmConfirmarOrdenDeCompra")
                {
                    frmInstance.Activate();
                    return;
                }
            }
            FrmConfirmarOrdenDeCompra frmConfigurar = new FrmConfirmarOrdenDeCompra(IdUsuario);
            frmConfigurar.MdiParent = this;
            frmConfigurar.Show();
            // Maximized after Show, once the form is attached to this MDI parent.
            frmConfigurar.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Menu counterpart of Principal_Botones_Desconectar_Click, with the same error handling.
        /// </summary>
        private void cerrarSesiónToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same teardown as the disconnect button: the open child windows are disposed, and
                // then the login is shown again.
                foreach (var hijo in MdiChildren)
                {
                    hijo.Dispose();
                }
                Login();
            }
            catch (Exception)
            {
                Utilidades.mensaje(TipoMensaje.ERROR, "Hubo un problema", 1000);
            }
        }

        /// <summary>
        /// Menu counterpart of Barra_Salir_Click, with the same confirmation text and caption.
        /// </summary>
        private void salirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("¿Está seguro de que desea salir?", ProductName, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Application.Exit();
            }
        }
    }
}
