/*
 * Checks that FrmPermisos shows the chosen user's permissions as checked tree nodes, and that
 * checking or clearing a node is stored at once, with no save step.
 */
using System.Windows.Forms;
using CentroVentas.Clases;
using CentroVentas.Funciones.Administracion;
using Xunit;

namespace CentroVentas.Tests
{
    public class PermisosTests
    {
        [Fact]
        public void PermisoMarcadoSeConcedeYDesmarcadoSeNiega()
        {
            var rut = ProveedoresTests.RutNuevo();
            Usuarios.CrearUsuario(rut, "Luis", "clave", "luis@correo.cl", 2);
            var id = new Usuarios(rut).Id;
            using (var frm = new FrmPermisos())
            {
                frm.Show();
                var arbol = Ventanas.Control<TreeView>(frm, "arbol");
                var nodo = arbol.Nodes.Find("FunComprasCrear", true)[0];
                // User 1 is expected to hold FunComprasCrear, and a freshly created user not to.
                Ventanas.Control<ComboBox>(frm, "cboUsuario").SelectedValue = 1;
                Assert.True(nodo.Checked);
                Ventanas.Control<ComboBox>(frm, "cboUsuario").SelectedValue = id;
                Assert.False(nodo.Checked);

                nodo.Checked = true;
                Assert.True(Permisos.getPermiso(id, "FunComprasCrear"));
                nodo.Checked = false;
                Assert.False(Permisos.getPermiso(id, "FunComprasCrear"));

                // Selecting a node shows the function's description in the help box.
                arbol.SelectedNode = nodo;
                Assert.Equal(Permisos.GetDescripcionFuncion("FunComprasCrear"), Ventanas.Control<TextBox>(frm, "txtAyuda").Text);
            }
        }
    }
}
