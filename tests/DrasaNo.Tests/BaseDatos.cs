using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Xml.Linq;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Funciones.Proveedores;
using DrasaNo.Class.Funciones.Ubicacion;
using DrasaNo.Class.Funciones.Utiles;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

// The tests share the stand-in's databases and the process-wide Sesion (ServidorWeb, IdUsuario).
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestFramework("DrasaNo.Tests.MarcoDePruebas", "DrasaNo.Tests")]

namespace DrasaNo.Tests
{
    /// <summary>
    /// xunit's framework, started in the tests' AppDomain before any test class, with a stand-in for the schema
    /// files that Debian's Mono leaves out of System.Data.Entity.dll (the CSDL, SSDL and MSL schemas and the
    /// SqlClient provider manifest, without which no ObjectContext opens). They are served under their own
    /// resource names from Entity Framework 6's assemblies, whose copies are the same save for the hierarchyid
    /// type that EF4 doesn't know and that is left out here.
    /// </summary>
    public class MarcoDePruebas : XunitTestFramework
    {
        const string Manifiesto = "System.Data.Resources.SqlClient.SqlProviderServices.ProviderManifest.xml";
        static Assembly manifiesto;

        public MarcoDePruebas(IMessageSink sink) : base(sink)
        {
            if (manifiesto != null || typeof(System.Data.Objects.ObjectContext).Assembly.GetManifestResourceNames().Any())
                return;
            Assembly ef = typeof(System.Data.Entity.DbContext).Assembly;
            Assembly sql = typeof(System.Data.Entity.SqlServer.SqlProviderServices).Assembly;
            XDocument xml = XDocument.Load(sql.GetManifestResourceStream(Manifiesto));
            xml.Descendants().Where(e => e.Attributes().Any(a => a.Value == "HierarchyId"))
                .Select(e => e.Name.LocalName == "Type" ? e : e.Ancestors().First(f => f.Name.LocalName == "Function"))
                .Distinct().ToList().ForEach(e => e.Remove());
            var datos = new MemoryStream();
            xml.Save(datos);
            datos.Position = 0;
            string carpeta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ef4-" + Guid.NewGuid())).FullName;
            var ensamblado = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ProviderManifest"), AssemblyBuilderAccess.Save, carpeta);
            ensamblado.DefineDynamicModule("ProviderManifest.dll", "ProviderManifest.dll").DefineManifestResource(Manifiesto, datos, ResourceAttributes.Public);
            ensamblado.Save("ProviderManifest.dll");
            manifiesto = Assembly.LoadFrom(Path.Combine(carpeta, "ProviderManifest.dll"));
            AppDomain.CurrentDomain.ResourceResolve += (s, e) => e.Name == Manifiesto ? manifiesto : e.Name.Contains(".SqlClient.") ? sql : ef;
        }
    }

    /// <summary>
    /// Data the jobs start from, made through DrasaNo as the pages make it.
    /// </summary>
    static class Datos
    {
        static int serie;

        public static string Unico(string prefijo)
        {
            return prefijo + DateTime.Now.Ticks + ++serie;
        }

        public static string RutNuevo()
        {
            int numero = (int)(DateTime.Now.Ticks % 80000000) + 10000000 + ++serie;
            return numero + "-" + RUT.Digito(numero);
        }

        public static int NuevoProveedor(string rut, string nombre)
        {
            Proveedor.CrearProveedor(rut, nombre, "Ferreteria", "Juan Perez", "221234567", "Av. Providencia 100", "Of. 2",
                Ubicacion.getComunaId("Providencia"), "ventas@proveedor.cl", "", "", "");
            return Proveedor.getProveedor(rut).ProveedorId;
        }

        /// <summary>
        /// A product with its first lot, as FrmProductosCrear creates it: returns {ProductoId, PrecioId}.
        /// </summary>
        public static List<int> NuevoProducto(string codigo, int cantidad, double costo)
        {
            return Class.Funciones.Productos.Producto.CreaProducto(codigo, "Cable USB", 1, "GENERICA", "", 1, costo, 30, 19,
                Precio.getPrecioVenta(costo, 30, 19), cantidad, new ImageList(), 1);
        }

        /// <summary>
        /// The JSON text FrmProveedorListar, FrmCategorias and FrmListarCompras make of a grid row, read back.
        /// </summary>
        public static List<string> Fila(object fila)
        {
            string texto = fila.ToString().Replace(", ", "\",\"").Replace("{ ", "{\"").Replace(" = ", "\":\"").Replace(" }", "\"}");
            return Proveedor.LeerProveedorJson(texto);
        }

        public static object Campo(object fila, string nombre)
        {
            return fila.GetType().GetProperty(nombre).GetValue(fila);
        }
    }
}
