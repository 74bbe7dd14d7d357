/*
 * Tests the main MDI window after an administrator login. Abrir copies the test's config file to
 * where the startup check looks, shows FrmPrincipal and answers its login form. Item reads
 * FrmPrincipal's private menu and label fields through reflection so the tests can click and
 * inspect them. One test opens every menu's window; the other logs out with either of two controls
 * and cancels the new login.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CentroVentas.Funciones.Usuarios;
using Xunit;

namespace CentroVentas.Tests
{
    public class PrincipalTests
    {
        /// <summary>
        /// FrmPrincipal after the administrator's login. DataBase.comprobarIntegridad looks for CentroVentas.exe.config in
        /// Application.StartupPath, under xunit.console the runner's folder, so the test's config is put there under that name.
        /// </summary>
        static FrmPrincipal Abrir()
        {
            // The true argument overwrites any config left by an earlier run.
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(Application.StartupPath, "CentroVentas.exe.config"), true);
            var frm = new FrmPrincipal();
            Ventanas.Ejecutar(frm.Show, f =>
            {
                // Only the login form is filled in; any other form opened while showing is closed.
                if (!(f is FrmLogin)) { f.Close(); return; }
                Ventanas.Control<TextBox>(f, "txtRut").Text = "11111111-1";
                Ventanas.Control<TextBox>(f, "txtPassword").Text = "admin";
                Ventanas.Control<Button>(f, "btnAceptar").PerformClick();
            });
            return frm;
        }

        static ToolStripItem Item(FrmPrincipal frm, string nombre)
        {
            // The name must be a non-public instance field, otherwise GetField returns null and
            // GetValue throws.
            return (ToolStripItem)typeof(FrmPrincipal).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
        }

        [Fact]
        public void Principal_TrasElLogin_CadaMenuAbreSuVentana()
        {
            using (var frm = Abrir())
            {
                Assert.Equal("CONECTADO!", Item(frm, "Principal_BD").Text);
                Assert.Equal("11111111-1", Item(frm, "Principal_Usuario").Text);
                Assert.Equal(1, frm.IdUsuario);

                var mensajes = Ventanas.Ejecutar(() =>
                {
                    foreach (var menu in new[] { "MenuProveedoresAdministracionDeProveedores", "MenuAdministracionUsuariosAgregar",
                        "MenuAdministracionUsuariosModificar", "MenuAdministracionUsuariosAdministracionDePermisos",
                        "MenuCompraVentasComprasAdministraciondeCompras", "MenuCompraVentasComprasNuevaCompra",
                        "MenuCompraVentasComprasConfirmarOrdenDeCompra", "ventaToolStripMenuItem" })
                        Item(frm, menu).PerformClick();
                }, f => { if (Ventanas.EsMensaje(f)) f.Close(); });

                // None of the eight clicks may raise a message.
                Assert.Empty(mensajes);
                // The names are sorted so the order the windows open in doesn't matter. FrmCompras
                // is expected to be open but not among the MDI children, so it is closed on its
                // own below.
                Assert.Equal(new[] { "FrmConfirmarOrdenDeCompra", "FrmPermisos", "FrmProveedores", "FrmUsuarioModificar", "FunComprasCrear", "FunUsuariosAgregar", "FunVentas" },
                             frm.MdiChildren.Select(f => f.Name).OrderBy(n => n));
                Application.OpenForms.Cast<Form>().Single(f => f.Name == "FrmCompras").Close();
            }
        }

        [Theory]
        [InlineData("cerrarSesiónToolStripMenuItem")]
        [InlineData("Principal_Botones_Desconectar")]
        public void Principal_CerrarSesion_CierraSusVentanasYPideLogin(string boton)
        {
            using (var frm = Abrir())
            {
                foreach (var menu in new[] { "ventaToolStripMenuItem", "MenuProveedoresAdministracionDeProveedores", "MenuAdministracionUsuariosAdministracionDePermisos" })
                    Item(frm, menu).PerformClick();
                Form login = null;

                // The login is cancelled: nobody is logged in afterwards.
                Ventanas.Ejecutar(() => Item(frm, boton).PerformClick(), f => { login = f; f.Close(); });

                // Logging out is expected to show FrmLogin and close the three windows opened
                // above. It should also leave no user logged in and the purchase and sales menu
                // disabled.
                Assert.IsType<FrmLogin>(login);
                Assert.Empty(frm.MdiChildren);
                Assert.Equal("LOGIN", Item(frm, "Principal_Usuario").Text);
                Assert.Equal(0, frm.IdUsuario);
                Assert.False(Item(frm, "MenuCompraVenta").Enabled);
            }
        }
    }
}
