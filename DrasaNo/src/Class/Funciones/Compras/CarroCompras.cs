/*
 * Builds an in-memory list of cart lines for one supplier id. Add looks up the product and its
 * price through the Productos helpers, copies the description, brand and sale price into a new
 * ProductoCarro, and appends it to a private list. ProductoCarro only holds those values: it has
 * no validation and no computed properties, so Subtotal is fixed when the line is made.
 */
using System;
using System.Collections.Generic;
using DrasaNo.Data;
using DrasaNo.Class.Funciones.Productos;
using DrasaNo.Class.Core;

namespace DrasaNo.Class.Funciones.Compras
{
  public class CarroCompras
  {
    private int _idProveedor;
    public int IdProveedor
    {
      get { return _idProveedor; }
      set { _idProveedor = value; }
    }
    private List<ProductoCarro> carrito;

    #region Funciones
    /// <summary>
    /// Returns false instead of throwing when any step fails. For example, an unknown IdProducto
    /// makes getProducto return null, so reading ProductoId throws and the exception is caught.
    /// Each call appends a new line, so adding the same product twice gives two lines.
    /// </summary>
    public bool Add(int IdProducto, int IdPrecio, int cantidad)
    {
      try
      {
        Data.Producto producto = Productos.Producto.getProducto(IdProducto);
        // The sale price comes from the product's PEPS price lookup, not from IdPrecio, which is
        // only stored on the line.
        Data.Precio p = Productos.Precio.GetPrecio(producto.ProductoId, MetodoDeValoracionDeInventario.PEPS);

        // The list is made on the first call; later calls add to it.
        carrito = carrito ?? new List<ProductoCarro>();
        // Subtotal is the price times the quantity at the moment of adding, e.g. 1500 × 3 = 4500;
        // changing Cantidad later does not update it.
        carrito.Add(new ProductoCarro
        {
          IdProducto = IdProducto,
          IdPrecio = IdPrecio,
          Descripcion = producto.Descripcion,
          Marca = producto.Marca1.Nombre,
          Precio = Convert.ToDouble(p.PrecioVenta),
          Cantidad = cantidad,
          Subtotal = Convert.ToDouble(p.PrecioVenta) * cantidad,

        });

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    } 
    #endregion
  }

  public class ProductoCarro
  {
    private int _IdProducto;
    private int _IdPrecio;
    private string _codBarras;
    private string _descripcion;
    private double _subtotal;
    private double _precio;
    private string _marca;
    private int _cantidad;
    public int IdPrecio
    {
      get { return _IdPrecio; }
      set { _IdPrecio = value; }
    }
    public int IdProducto
    {
      get { return _IdProducto; }
      set { _IdProducto = value; }
    }
    public string CodBarras
    {
      get { return _codBarras; }
      set { _codBarras = value; }
    }
    public string Descripcion
    {
      get { return _descripcion; }
      set { _descripcion = value; }
    }
    public string Marca
    {
      get { return _marca; }
      set { _marca = value; }
    }
    public int Cantidad
    {
      get { return _cantidad; }
      set { _cantidad = value; }
    }
    public double Precio
    {
      get { return _precio; }
      set { _precio = value; }
    }
    public double Subtotal
    {
      get { return _subtotal; }
      set { _subtotal = value; }
    }
  }
}
