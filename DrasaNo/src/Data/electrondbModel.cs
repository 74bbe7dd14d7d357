using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using DrasaNo.Data;

// The entity model electrondb.csdl/.ssdl/.msl is embedded in this assembly; the attributes below
// declare its associations for the classes in Data/.
[assembly: EdmSchemaAttribute()]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_compra_estado_estado_id", "Estado", RelationshipMultiplicity.One, typeof(Estado), "Compra", RelationshipMultiplicity.Many, typeof(Compra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_compra_proveedor_proveedor_id", "Proveedor", RelationshipMultiplicity.One, typeof(Proveedor), "Compra", RelationshipMultiplicity.Many, typeof(Compra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_compra_tipopago_tipopago_id", "TipoPago", RelationshipMultiplicity.One, typeof(TipoPago), "Compra", RelationshipMultiplicity.Many, typeof(Compra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_compra_usuario_usuario_id", "Usuario", RelationshipMultiplicity.One, typeof(Usuario), "Compra", RelationshipMultiplicity.Many, typeof(Compra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Comuna_Provincia_Provincia_Id", "Provincia", RelationshipMultiplicity.One, typeof(Provincia), "Comuna", RelationshipMultiplicity.Many, typeof(Comuna), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_detallecompra_idcompra_compra_id", "Compra", RelationshipMultiplicity.One, typeof(Compra), "DetalleCompra", RelationshipMultiplicity.Many, typeof(DetalleCompra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_detallecompra_idprecio_precio_id", "Precio", RelationshipMultiplicity.One, typeof(Precio), "DetalleCompra", RelationshipMultiplicity.Many, typeof(DetalleCompra), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_ImgProducto_ProductoId_Producto_ProductoId", "Producto", RelationshipMultiplicity.One, typeof(Producto), "ImgProducto", RelationshipMultiplicity.Many, typeof(ImgProducto), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Permisos_Funcion_Funcion_Id", "Funcion", RelationshipMultiplicity.One, typeof(Funcion), "Permisos", RelationshipMultiplicity.Many, typeof(Permisos), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Permisos_Usuario_Usuario_Id", "Usuario", RelationshipMultiplicity.One, typeof(Usuario), "Permisos", RelationshipMultiplicity.Many, typeof(Permisos), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_precio_producto_producto_id", "Producto", RelationshipMultiplicity.One, typeof(Producto), "Precio", RelationshipMultiplicity.Many, typeof(Precio), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_producto_marca_marca_id", "Marca", RelationshipMultiplicity.One, typeof(Marca), "Producto", RelationshipMultiplicity.Many, typeof(Producto), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto", RelationshipMultiplicity.One, typeof(SubcategoriaProducto), "Producto", RelationshipMultiplicity.Many, typeof(Producto), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_proveedor_comuna_comuna_id", "Comuna", RelationshipMultiplicity.One, typeof(Comuna), "Proveedor", RelationshipMultiplicity.Many, typeof(Proveedor), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_proveedor_estado_estado_id", "Estado", RelationshipMultiplicity.One, typeof(Estado), "Proveedor", RelationshipMultiplicity.Many, typeof(Proveedor), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Provincia_Region_Region_Id", "Region", RelationshipMultiplicity.One, typeof(Region), "Provincia", RelationshipMultiplicity.Many, typeof(Provincia), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_subcategoriaproducto_categoriaproducto_idcategoria", "CategoriaProducto", RelationshipMultiplicity.One, typeof(CategoriaProducto), "SubcategoriaProducto", RelationshipMultiplicity.Many, typeof(SubcategoriaProducto), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Usuario_Activo_Estado_Id", "Estado", RelationshipMultiplicity.One, typeof(Estado), "Usuario", RelationshipMultiplicity.Many, typeof(Usuario), true)]
[assembly: EdmRelationshipAttribute("electrondbModel", "FK_Usuario_Tipousuario_Tipousuario_Id", "TipoUsuario", RelationshipMultiplicity.ZeroOrOne, typeof(TipoUsuario), "Usuario", RelationshipMultiplicity.Many, typeof(Usuario), true)]
