/*
 * Exercises suppliers through the Proveedor helpers. The tests create a supplier, find it by RUT
 * with or without dots and by id, list it and filter it by state, read a grid row back as JSON,
 * and write through the ServidorWeb connection. Each test makes a new RUT with Datos.RutNuevo, so
 * that supplier does not exist yet. The ServidorWeb test switches the process-wide Sesion flag and
 * restores it in finally, since the flag changes which database Proveedor reads and writes.
 */
using System;
using System.Linq;
using DrasaNo.Class.Core;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Proveedores;
using DrasaNo.Class.Funciones.Ubicacion;
using DrasaNo.Class.Funciones.Utiles;
using Xunit;

namespace DrasaNo.Tests
{
    /// <summary>
    /// frmProveedorCrear and FrmProveedorListar, and the ServidorWeb connection.
    /// </summary>
    public class ProveedoresTests
    {
        [Fact]
        public void ProveedorSeCreaYSeLeePorRutEId()
        {
            string rut = Datos.RutNuevo();
            Assert.False(Proveedor.ExisteProveedor(rut));
            int id = Datos.NuevoProveedor(rut, "Ferreteria Norte");

            Assert.True(Proveedor.ExisteProveedor(rut));
            // Adds the thousands dots. For 12345678-9 the first Insert gives 12345.678-9, and the
            // second, at the original length minus 8, gives 12.345.678-9.
            string conPuntos = rut.Insert(rut.Length - 5, ".").Insert(rut.Length - 8, ".");
            // ExisteProveedor and getProveedor both accept the dotted form.
            Assert.True(Proveedor.ExisteProveedor(conPuntos));
            Assert.Equal(id, Proveedor.getProveedor(conPuntos).ProveedorId);
            var proveedor = Proveedor.getProveedor(rut);
            Assert.Equal("Ferreteria Norte", proveedor.Nombre);
            // NuevoProveedor passes Providencia, and a new supplier starts with Estado 1.
            Assert.Equal("Providencia", proveedor.Comuna1.NombreComuna);
            Assert.Equal(1, proveedor.Estado);
            Assert.NotNull(proveedor.Creado);
            Assert.Equal(rut, Proveedor.getProveedor(id).Rut);
            // A blank RUT throws instead of returning null.
            Assert.Equal("Proveedor erroneo", Assert.Throws<Exception>(() => Proveedor.getProveedor(" ")).Message);
        }

        [Fact]
        public void ProveedorCreadoConRutConPuntosSeEncuentraSinEllos()
        {
            string rut = Datos.RutNuevo();
            // A supplier created with a dotted RUT must still be found by the plain one.
            int id = Datos.NuevoProveedor(rut.Insert(rut.Length - 5, ".").Insert(rut.Length - 8, "."), "Ferreteria Sur");
            Assert.True(Proveedor.ExisteProveedor(rut));
            Assert.Equal(id, Proveedor.getProveedor(rut).ProveedorId);
        }

        [Fact]
        public void ListaDeProveedoresBuscaMuestraTodosYCambiaDeEstado()
        {
            string nombre = Datos.Unico("Prov");
            int id = Datos.NuevoProveedor(Datos.RutNuevo(), nombre);
            // false hides inactive suppliers. Searching by the unique name should give one row.
            var fila = Proveedor.getProveedoresList(nombre, false).Cast<object>().Single();
            Assert.Equal("ACTIVO", Datos.Campo(fila, "Estado"));
            Assert.Equal("Providencia", Datos.Campo(fila, "NombreComuna"));
            Assert.Contains(Proveedor.getProveedoresList(false).Cast<object>(), f => (int)Datos.Campo(f, "ProveedorId") == id);

            // Once inactive, the supplier drops out of both false lists but stays in the true
            // ones, shown as INACTIVO.
            Assert.True(Proveedor.CambiarEstado(id, Estado.Inactivo));
            Assert.Empty(Proveedor.getProveedoresList(nombre, false));
            Assert.Equal("INACTIVO", Datos.Campo(Proveedor.getProveedoresList(nombre, true).Cast<object>().Single(), "Estado"));
            Assert.DoesNotContain(Proveedor.getProveedoresList(false).Cast<object>(), f => (int)Datos.Campo(f, "ProveedorId") == id);
            Assert.Contains(Proveedor.getProveedoresList(true).Cast<object>(), f => (int)Datos.Campo(f, "ProveedorId") == id);

            // Reactivating restores Estado 1, so the supplier appears again.
            Proveedor.CambiarEstado(id, Estado.Activo);
            Assert.Equal(1, Proveedor.getProveedor(id).Estado);
            Assert.Single(Proveedor.getProveedoresList(nombre, false));
        }

        [Fact]
        public void LeerProveedorJsonDaPrimeroElIdDeLasFilasDeLosFormularios()
        {
            string nombre = Datos.Unico("Prov");
            int id = Datos.NuevoProveedor(Datos.RutNuevo(), nombre);
            // Datos.Fila turns the row's anonymous-type text into JSON and reads it with
            // LeerProveedorJson. The id comes first and the name third.
            var fila = Datos.Fila(Proveedor.getProveedoresList(nombre, true).Cast<object>().Single());
            Assert.Equal(id.ToString(), fila[0]);
            Assert.Equal(nombre, fila[2]);

            var categoria = Categoria.GetCategorias().First();
            // A row shaped like those of FrmCategorias gives its fields in order, id first.
            Assert.Equal(new[] { categoria.IdCategoria.ToString(), categoria.NombreCategoria },
                Datos.Fila(new { categoria.IdCategoria, categoria.NombreCategoria }));
        }

        [Fact]
        public void ConServidorWebElProveedorQuedaEnLaSegundaInstancia()
        {
            string rut = Datos.RutNuevo();
            try
            {
                // Routes Proveedor to the second database, whose electrondbServidorWeb connection
                // must open.
                Sesion.GetInstace.ServidorWeb = true;
                Assert.True(new Data.electrondbEntities("name=electrondbServidorWeb").DatabaseExists());
                Datos.NuevoProveedor(rut, "Proveedor Web");
                Assert.True(Proveedor.ExisteProveedor(rut));
                Assert.Equal("Proveedor Web", Proveedor.getProveedor(rut).Nombre);
            }
            finally
            {
                Sesion.GetInstace.ServidorWeb = false;
            }
            // Back on the default connection the supplier is absent, so the write went only to the
            // ServidorWeb database.
            Assert.False(Proveedor.ExisteProveedor(rut));
        }
    }
}
