/*
 * Checks that the shared test database opens, that the administrator account is found by RUT, that
 * region, province and commune lookups cascade, and that categories and subcategories can be
 * created and found again. Each test reads or writes through DrasaNo's own static helpers. Names
 * it creates come from Datos.Unico, so reruns against the same database do not collide with rows
 * left by earlier runs.
 */
using System;
using System.Linq;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Ubicacion;
using DrasaNo.Class.Funciones.Usuarios;
using DrasaNo.Class.Seguridad;
using Xunit;

namespace DrasaNo.Tests
{
    /// <summary>
    /// Start and log in (MainWindow, Login), the region cascade of frmProveedorCrear and FrmCategorias.
    /// </summary>
    public class CatalogoTests
    {
        [Fact]
        public void LaBaseDeDatosExisteComoLaRevisaMainWindow()
        {
            // If the default connection of electrondbEntities cannot reach the database, this
            // fails, and so will every other test here.
            Assert.True(new Data.electrondbEntities().DatabaseExists());
        }

        [Fact]
        public void LoginEncuentraAlAdministradorConYSinPuntosEnElRut()
        {
            // The seeded administrator has RUT 11111111-1, and ExisteUsuario must accept it with
            // or without the thousands dots.
            Assert.True(Usuario.ExisteUsuario("11111111-1"));
            Assert.True(Usuario.ExisteUsuario("11.111.111-1"));
            var admin = Usuario.getUsuario("11111111-1");
            // The stored password is the SHA-512 text of generarClaveSHA512 for "admin", so
            // comparing the hashes checks both the seed and the hashing function.
            Assert.Equal(Encrypter.generarClaveSHA512("admin"), admin.Password);
            Assert.Equal(1, admin.Estado);
            // Reading by id must give the same user as reading by RUT.
            Assert.Equal(admin.NombreUsuario, Usuario.getUsuario(admin.UsuarioId).NombreUsuario);
            // Only ExisteUsuario strips the dots.
            Assert.Null(Usuario.getUsuario("11.111.111-1"));
        }

        [Fact]
        public void LoginRechazaUsuarioInexistenteOVacio()
        {
            Assert.False(Usuario.ExisteUsuario("22222222-2"));
            // A blank RUT is not a user, while an empty one makes getUsuario throw a plain
            // Exception with exactly this message instead of returning null.
            Assert.False(Usuario.ExisteUsuario(" "));
            Assert.Equal("Usuario erroneo.", Assert.Throws<Exception>(() => Usuario.getUsuario("")).Message);
        }

        [Fact]
        public void RegionesProvinciasYComunasEnCascada()
        {
            var ubicacion = new Ubicacion();
            // Assert.Equal on sequences also checks order, so a change in the sort order of the
            // seed lists fails here.
            Assert.Equal(new[] { "Valparaíso", "Metropolitana de Santiago" }, ubicacion.GetRegiones());
            Assert.Equal(new[] { "Santiago", "Cordillera" }, ubicacion.GetProvincias("Metropolitana de Santiago"));
            Assert.Equal(new[] { "Santiago", "Providencia", "Ñuñoa" }, ubicacion.GetComunas("Santiago"));
            // An unknown province yields an empty list, and an unknown commune yields id 0, not an
            // exception.
            Assert.Empty(ubicacion.GetComunas("Atlántida"));
            Assert.Equal(7, Ubicacion.getComunaId("Ñuñoa"));
            Assert.Equal(0, Ubicacion.getComunaId("Atlántida"));
            // GetUbicacion takes an id as text, the kind of place it names and the kind wanted:
            // region 2 maps to itself, and commune 7 (Ñuñoa) maps to its region.
            Assert.Equal("Metropolitana de Santiago", ubicacion.GetUbicacion("2", TipoUbicacion.Region, TipoUbicacion.Region));
            Assert.Equal("Metropolitana de Santiago", ubicacion.GetUbicacion("7", TipoUbicacion.Comuna, TipoUbicacion.Region));
        }

        [Fact]
        public void CategoriasYSubcategoriasSeCreanBuscanYListan()
        {
            // Unique names keep a rerun from finding the category already there.
            string categoria = Datos.Unico("Cat"), subcategoria = Datos.Unico("Sub");
            Assert.False(Categoria.ExisteCategoria(categoria));
            Categoria.CrearCategoria(categoria);
            Assert.True(Categoria.ExisteCategoria(categoria));
            int id = Categoria.GetCategorias().Single(c => c.NombreCategoria == categoria).IdCategoria;

            Assert.False(Categoria.ExisteSubCategoria(subcategoria, id));
            Categoria.CrearSubCategoria(subcategoria, id);
            Assert.True(Categoria.ExisteSubCategoria(subcategoria, id));
            // Subcategory existence is checked per category, so the same name under category 1 is
            // not found.
            Assert.False(Categoria.ExisteSubCategoria(subcategoria, 1));
            Assert.Equal(subcategoria, Categoria.GetSubCategorias(id).Single().NombreSubcategoria);
            Assert.Contains(Categoria.GetSubCategorias(), s => s.NombreSubcategoria == subcategoria && s.IdCategoria == id);
            Assert.Equal(1, Categoria.GetFirstItemCategoria());
            // An empty name is not a category.
            Assert.False(Categoria.ExisteCategoria(""));
        }
    }
}
