/*
 * Static data-access helpers for products, brands and their stock. On every call each method
 * builds its own electrondbEntities context, using either the connection named
 * electrondbServidorWeb or the default one, depending on Sesion.ServidorWeb. The lookup methods
 * query by barcode, id or brand name. CrearMarca and CreaProducto write inside an explicit
 * transaction on the context's connection, and rethrow any failure as a plain Exception carrying
 * the inner error text. Available stock is the sum of CActual over a product's price rows flagged
 * Valido == 1.
 */
using System;
using DrasaNo.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using DrasaNo.Class.Core;

namespace DrasaNo.Class.Funciones.Productos
{
  public class Producto
  {
    #region Boll Producto
    /// <summary>
    /// Blank or whitespace barcodes return false without querying the database. Otherwise the
    /// result is true when at least one product row has exactly this barcode.
    /// </summary>
    public static bool ExisteProducto(string CodBarras)
    {
      if (!string.IsNullOrWhiteSpace(CodBarras) )
      {       
        var sesion = Sesion.GetInstace;
        electrondbEntities context;
        if (sesion.ServidorWeb)
        {
          context = new electrondbEntities(@"name=electrondbServidorWeb");
        }
        else
        {
          context = new electrondbEntities();
        }

        // Counting matches means duplicate barcodes still give true.
        int number = (from pro in context.Producto where pro.CodBarras == CodBarras select pro.ProductoId).Count();

        if (number != 0)
          return true;
        else
          return false;
      }
      else
      {
        return false;
      }

    }
    /// <summary>
    /// Same existence check as the barcode overload, but on the product's id. There is no
    /// blank-input shortcut here.
    /// </summary>
    public static bool ExisteProducto(int IdProducto)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }

      int number = (from pro in context.Producto where pro.ProductoId == IdProducto select pro.ProductoId).Count();

      if (number != 0)
        return true;
      else
        return false;

    }

    /// <summary>
    /// True when at least one brand row has exactly this name; CrearMarca and getMarcaId match on
    /// the same Nombre column.
    /// </summary>
    public static bool ExisteMarca(string marca)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }

      int number = (from m in context.Marca where m.Nombre == marca select m.MarcaId).Count();

      if (number != 0)
        return true;
      else
        return false;

    }
    #endregion
    #region getProducto
    /// <summary>
    /// Unlike ExisteProducto, a blank barcode throws here. A barcode with no match returns null,
    /// and when several rows share the barcode the first row the query yields is used.
    /// </summary>
    public static Data.Producto getProducto(string CodBarras)
    {
      if (!string.IsNullOrWhiteSpace(CodBarras) )
      {
        var sesion = Sesion.GetInstace;
        electrondbEntities context;
        if (sesion.ServidorWeb)
        {
          context = new electrondbEntities(@"name=electrondbServidorWeb");
        }
        else
        {
          context = new electrondbEntities();
        }

        Data.Producto producto = (from pro in context.Producto where pro.CodBarras == CodBarras select pro ).FirstOrDefault();

        return producto;
      
      }
      else
      {
        throw new Exception("No es posible encontrar el producto.");
      }

    }

    /// <summary>
    /// Returns null when no row has the id, so callers such as CarroCompras.Add must handle a null
    /// product.
    /// </summary>
    public static Data.Producto getProducto(int IdProducto)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }

      Data.Producto producto = (from pro in context.Producto where pro.ProductoId == IdProducto select pro ).FirstOrDefault();

      return producto;
      

    }

    /// <summary>
    /// Projects id, barcode, description and brand into an anonymous type, then asks the query for
    /// a bindable list through IListSource. If the query is not an IListSource, source is null and
    /// GetList throws. That exception, and any other, is caught and gives null.
    /// </summary>
    public static IBindingList getProductosList()
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }

      try
      {
        var query = (from p in context.Producto
                     select new { p.ProductoId, p.CodBarras, p.Descripcion, p.Marca });

        var source = query as System.ComponentModel.IListSource;
        IBindingList data = source.GetList() as IBindingList;

        return data;
      }
      catch (Exception)
      {
        return null;
      }
    } 

    #endregion

    /// <summary>
    /// Loads every brand name into the text box's custom autocomplete list, replacing any earlier
    /// custom source. Append mode completes the typed text inline with the first match. Returns
    /// false if the query or the control update throws.
    /// </summary>
    public static bool getMarcasTextBox( TextBox textBox)
    {
      try
      {
        var sesion = Sesion.GetInstace;
        electrondbEntities context;
        if (sesion.ServidorWeb)
        {
          context = new electrondbEntities(@"name=electrondbServidorWeb");
        }
        else
        {
          context = new electrondbEntities();
        }

        List<string> coleccion = (from m in context.Marca select m.Nombre).ToList();

        textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        textBox.AutoCompleteMode = AutoCompleteMode.Append;

        AutoCompleteStringCollection valor = new AutoCompleteStringCollection();
        foreach (var texto in coleccion)
        {
          valor.Add(texto);
        }
        textBox.AutoCompleteCustomSource = valor;

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }
  
    /// <summary>
    /// Inserts one Marca with the given name in its own transaction. It does not check whether a
    /// brand with that name already exists, and a duplicate name later makes getMarcaId throw.
    /// </summary>
    public static void CrearMarca(string nombreMarca)
    {
      var sesion = Sesion.GetInstace;
      if (sesion.ServidorWeb)
      {
        using (electrondbEntities context = new electrondbEntities(@"name=electrondbServidorWeb"))
        {
          // The connection is opened explicitly so that a transaction can be started on it before
          // SaveChanges runs.
          context.Connection.Open();
          using (var dbContextTransaction = context.Connection.BeginTransaction())
          {
            try
            {
              Data.Marca m = new Data.Marca { Nombre = nombreMarca };

              context.AddToMarca(m);

              context.SaveChanges();

              dbContextTransaction.Commit();
            }
            catch (Exception e)
            {
              dbContextTransaction.Rollback();
              // Rethrows with only the inner exception's text, or the exception's own when it has
              // no inner exception.
              throw new Exception((e.InnerException ?? e).ToString());
            }
          }
        }
      }
      else
      {
        // Same steps as the web-server branch, against the default connection.
        using (electrondbEntities context = new electrondbEntities())
        {
          context.Connection.Open();
          using (var dbContextTransaction = context.Connection.BeginTransaction())
          {
            try
            {
              Data.Marca m = new Data.Marca { Nombre = nombreMarca };

              context.AddToMarca(m);

              context.SaveChanges();

              dbContextTransaction.Commit();
            }
            catch (Exception e)
            {
              dbContextTransaction.Rollback();
              throw new Exception((e.InnerException ?? e).ToString());
            }
          }
        }
      }
    }

    /// <summary>
    /// Single throws when no brand, or more than one brand, has exactly this name, so the name must
    /// match exactly one row.
    /// </summary>
    public static int getMarcaId(string nombre)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }
  
      var marcaid = (from m in context.Marca where m.Nombre == nombre select m.MarcaId).Single();

      return marcaid;
    }

    /// <summary>
    /// Returns a two-element list: the new product id first, then the new price id. The price row
    /// starts with Cantidad and CActual both set to the given quantity and with Valido 0, so
    /// GetCantidadDisponible does not count it until its Valido becomes 1.
    /// </summary>
    public static List<int> CreaProducto(string barras, string desc, int tip, string marc, string comm,
      int min, double costo, int utilidad, double impuesto, double precventa, int cantidad, ImageList imgs, int categoria)
    {
      // The brand id is resolved on a separate context before any transaction starts. An unknown
      // brand therefore throws before anything is inserted, and that exception is not wrapped by
      // the catch below.
      int marca = getMarcaId(marc);
      var sesion = Sesion.GetInstace;

      if (sesion.ServidorWeb)
      {
        using (electrondbEntities context = new electrondbEntities(@"name=electrondbServidorWeb"))
        {
          context.Connection.Open();
          using (var dbContextTransaction = context.Connection.BeginTransaction())
          {
            try
            {
              int productoid = 0;
              Data.Producto producto = new Data.Producto
              {
                CodBarras = barras,
                Descripcion = desc,
                TipoProducto = tip,
                FechaCreado = DateTime.Now,
                Marca = marca,
                Comentarios = comm,
                Minimo = min,
                IdSubcategoria = categoria
              };

              productoid = producto.ProductoId;
              
              // Impuesto is stored as an int. Convert.ToInt32 rounds halves to the even number,
              // e.g. 19.5 becomes 20 and 18.5 becomes 18.
              Data.Precio precio = new Data.Precio
              {
                Producto = producto.ProductoId,
                FechaCreado = DateTime.Now,
                Costo = Convert.ToDecimal(costo),
                Utilidad = utilidad,
                Impuesto = Convert.ToInt32(impuesto),
                PrecioVenta = Convert.ToDecimal(precventa),
                Cantidad = cantidad,
                CActual = cantidad,
                Valido = 0
              };

              // Each image is re-encoded as PNG and saved as its own ImgProducto row; an empty
              // ImageList adds none. ImageList returns images at its ImageSize, so that is the
              // size stored.
              foreach (Image item in imgs.Images)
              {
                MemoryStream ms = new MemoryStream();
                item.Save(ms, ImageFormat.Png);
                Data.ImgProducto imgP = new Data.ImgProducto { ProductoId = producto.ProductoId, Img = ms.ToArray() };
                context.AddToImgProducto(imgP);
              }

              // One SaveChanges writes the product, its price and its images together. Any failure
              // goes to the catch, which rolls back the whole transaction.
              context.AddToProducto(producto);
              context.AddToPrecio(precio);
              context.SaveChanges();
              dbContextTransaction.Commit();

              // The ids are read only after SaveChanges and Commit have completed.
              List<int> idRetorno = new List<int> {producto.ProductoId, precio.PrecioId};
              return idRetorno;
            }
            catch (Exception e)
            {
              dbContextTransaction.Rollback();
              throw new Exception((e.InnerException ?? e).ToString());
            }
          }

        }
      }
      else
      {
        using (electrondbEntities context = new electrondbEntities())
        {
          context.Connection.Open();
          using (var dbContextTransaction = context.Connection.BeginTransaction())
          {
            try
            {
              int productoid = 0;
              Data.Producto producto = new Data.Producto
              {
                CodBarras = barras,
                Descripcion = desc,
                TipoProducto = tip,
                FechaCreado = DateTime.Now,
                Marca = marca,
                Comentarios = comm,
                Minimo = min,
                IdSubcategoria = categoria
              };

              context.AddToProducto(producto);
              productoid = producto.ProductoId;

              Data.Precio precio = new Data.Precio
              {
                Producto = producto.ProductoId,
                FechaCreado = DateTime.Now,
                Costo = Convert.ToDecimal(costo),
                Utilidad = utilidad,
                Impuesto = Convert.ToInt32(impuesto),
                PrecioVenta = Convert.ToDecimal(precventa),
                Cantidad = cantidad,
                CActual = cantidad,
                Valido = 0
              };

              foreach (Image item in imgs.Images)
              {
                MemoryStream ms = new MemoryStream();
                item.Save(ms, ImageFormat.Png);
                Data.ImgProducto imgP = new Data.ImgProducto { ProductoId = producto.ProductoId, Img = ms.ToArray() };
                context.AddToImgProducto(imgP);
              }

              context.AddToProducto(producto);
              context.AddToPrecio(precio);
              context.SaveChanges();
              dbContextTransaction.Commit();

              List<int> idRetorno = new List<int> { producto.ProductoId, precio.PrecioId };
              return idRetorno;
            }
            catch (Exception e)
            {
              dbContextTransaction.Rollback();
              throw new Exception((e.InnerException ?? e).ToString());
            }
          }

        }
      }
    }
    /// <summary>
    /// Sums CActual over every Valido == 1 price row of products with this barcode, e.g. rows with
    /// 5 and 3 give 8. No matching rows give 0.
    /// </summary>
    public static int GetCantidadDisponible(string CodBarras)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }
      var pro = (from m in context.Precio where m.Producto1.CodBarras == CodBarras && m.Valido == 1 select m.CActual);

      int sum = 0;
      foreach (var item in pro)
      {
        sum += (int)item;
      }
      return sum; 
    }

    /// <summary>
    /// Same sum as the barcode overload, selected by product id instead.
    /// </summary>
    public static int GetCantidadDisponible(int IdProducto)
    {
      var sesion = Sesion.GetInstace;
      electrondbEntities context;
      if (sesion.ServidorWeb)
      {
        context = new electrondbEntities(@"name=electrondbServidorWeb");
      }
      else
      {
        context = new electrondbEntities();
      }
      var pro = (from m in context.Precio where m.Producto1.ProductoId == IdProducto && m.Valido == 1 select m.CActual);

      int sum = 0;
      foreach (var item in pro)
      {
        sum += (int)item;
      }
      return sum; 
    }

  }
}
