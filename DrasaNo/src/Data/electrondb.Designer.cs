namespace DrasaNo.Data
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Precio")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Precio : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Precio object.
        /// </summary>
        /// <param name="precioId">Initial value of the PrecioId property.</param>
        /// <param name="producto">Initial value of the Producto property.</param>
        /// <param name="cantidad">Initial value of the Cantidad property.</param>
        /// <param name="valido">Initial value of the Valido property.</param>
        public static Precio CreatePrecio(int precioId, int producto, int cantidad, int valido)
        {
            Precio precio = new Precio();
            precio.PrecioId = precioId;
            precio.Producto = producto;
            precio.Cantidad = cantidad;
            precio.Valido = valido;
            return precio;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PrecioId
        {
            get
            {
                return _PrecioId;
            }
            set
            {
                if (_PrecioId != value)
                {
                    OnPrecioIdChanging(value);
                    ReportPropertyChanging("PrecioId");
                    _PrecioId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PrecioId");
                    OnPrecioIdChanged();
                }
            }
        }
        private int _PrecioId;
        partial void OnPrecioIdChanging(int value);
        partial void OnPrecioIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Producto
        {
            get
            {
                return _Producto;
            }
            set
            {
                OnProductoChanging(value);
                ReportPropertyChanging("Producto");
                _Producto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Producto");
                OnProductoChanged();
            }
        }
        private int _Producto;
        partial void OnProductoChanging(int value);
        partial void OnProductoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaCreado
        {
            get
            {
                return _FechaCreado;
            }
            set
            {
                OnFechaCreadoChanging(value);
                ReportPropertyChanging("FechaCreado");
                _FechaCreado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaCreado");
                OnFechaCreadoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _FechaCreado;
        partial void OnFechaCreadoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnFechaCreadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> Costo
        {
            get
            {
                return _Costo;
            }
            set
            {
                OnCostoChanging(value);
                ReportPropertyChanging("Costo");
                _Costo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Costo");
                OnCostoChanged();
            }
        }
        private global::System.Nullable<decimal> _Costo;
        partial void OnCostoChanging(global::System.Nullable<decimal> value);
        partial void OnCostoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Utilidad
        {
            get
            {
                return _Utilidad;
            }
            set
            {
                OnUtilidadChanging(value);
                ReportPropertyChanging("Utilidad");
                _Utilidad = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Utilidad");
                OnUtilidadChanged();
            }
        }
        private global::System.Nullable<int> _Utilidad;
        partial void OnUtilidadChanging(global::System.Nullable<int> value);
        partial void OnUtilidadChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> Impuesto
        {
            get
            {
                return _Impuesto;
            }
            set
            {
                OnImpuestoChanging(value);
                ReportPropertyChanging("Impuesto");
                _Impuesto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Impuesto");
                OnImpuestoChanged();
            }
        }
        private global::System.Nullable<int> _Impuesto;
        partial void OnImpuestoChanging(global::System.Nullable<int> value);
        partial void OnImpuestoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> PrecioVenta
        {
            get
            {
                return _PrecioVenta;
            }
            set
            {
                OnPrecioVentaChanging(value);
                ReportPropertyChanging("PrecioVenta");
                _PrecioVenta = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrecioVenta");
                OnPrecioVentaChanged();
            }
        }
        private global::System.Nullable<decimal> _PrecioVenta;
        partial void OnPrecioVentaChanging(global::System.Nullable<decimal> value);
        partial void OnPrecioVentaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Cantidad
        {
            get
            {
                return _Cantidad;
            }
            set
            {
                OnCantidadChanging(value);
                ReportPropertyChanging("Cantidad");
                _Cantidad = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Cantidad");
                OnCantidadChanged();
            }
        }
        private int _Cantidad;
        partial void OnCantidadChanging(int value);
        partial void OnCantidadChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> CActual
        {
            get
            {
                return _CActual;
            }
            set
            {
                OnCActualChanging(value);
                ReportPropertyChanging("CActual");
                _CActual = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CActual");
                OnCActualChanged();
            }
        }
        private global::System.Nullable<int> _CActual;
        partial void OnCActualChanging(global::System.Nullable<int> value);
        partial void OnCActualChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Valido
        {
            get
            {
                return _Valido;
            }
            set
            {
                OnValidoChanging(value);
                ReportPropertyChanging("Valido");
                _Valido = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Valido");
                OnValidoChanged();
            }
        }
        private int _Valido;
        partial void OnValidoChanging(int value);
        partial void OnValidoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_detallecompra_idprecio_precio_id", "DetalleCompra")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<DetalleCompra> DetalleCompra
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idprecio_precio_id", "DetalleCompra");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idprecio_precio_id", "DetalleCompra", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_precio_producto_producto_id", "Producto")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public Producto Producto1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Producto> Producto1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Producto>("electrondbModel.FK_precio_producto_producto_id", "Producto", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Producto")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Producto : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Producto object.
        /// </summary>
        /// <param name="productoId">Initial value of the ProductoId property.</param>
        /// <param name="tipoProducto">Initial value of the TipoProducto property.</param>
        /// <param name="marca">Initial value of the Marca property.</param>
        /// <param name="minimo">Initial value of the Minimo property.</param>
        /// <param name="idSubcategoria">Initial value of the IdSubcategoria property.</param>
        public static Producto CreateProducto(int productoId, int tipoProducto, int marca, int minimo, int idSubcategoria)
        {
            Producto producto = new Producto();
            producto.ProductoId = productoId;
            producto.TipoProducto = tipoProducto;
            producto.Marca = marca;
            producto.Minimo = minimo;
            producto.IdSubcategoria = idSubcategoria;
            return producto;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductoId
        {
            get
            {
                return _ProductoId;
            }
            set
            {
                if (_ProductoId != value)
                {
                    OnProductoIdChanging(value);
                    ReportPropertyChanging("ProductoId");
                    _ProductoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProductoId");
                    OnProductoIdChanged();
                }
            }
        }
        private int _ProductoId;
        partial void OnProductoIdChanging(int value);
        partial void OnProductoIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodBarras
        {
            get
            {
                return _CodBarras;
            }
            set
            {
                OnCodBarrasChanging(value);
                ReportPropertyChanging("CodBarras");
                _CodBarras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CodBarras");
                OnCodBarrasChanged();
            }
        }
        private string _CodBarras;
        partial void OnCodBarrasChanging(string value);
        partial void OnCodBarrasChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }
            set
            {
                OnDescripcionChanging(value);
                ReportPropertyChanging("Descripcion");
                _Descripcion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descripcion");
                OnDescripcionChanged();
            }
        }
        private string _Descripcion;
        partial void OnDescripcionChanging(string value);
        partial void OnDescripcionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProducto
        {
            get
            {
                return _TipoProducto;
            }
            set
            {
                OnTipoProductoChanging(value);
                ReportPropertyChanging("TipoProducto");
                _TipoProducto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TipoProducto");
                OnTipoProductoChanged();
            }
        }
        private int _TipoProducto;
        partial void OnTipoProductoChanging(int value);
        partial void OnTipoProductoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaCreado
        {
            get
            {
                return _FechaCreado;
            }
            set
            {
                OnFechaCreadoChanging(value);
                ReportPropertyChanging("FechaCreado");
                _FechaCreado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaCreado");
                OnFechaCreadoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _FechaCreado;
        partial void OnFechaCreadoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnFechaCreadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Marca
        {
            get
            {
                return _Marca;
            }
            set
            {
                OnMarcaChanging(value);
                ReportPropertyChanging("Marca");
                _Marca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Marca");
                OnMarcaChanged();
            }
        }
        private int _Marca;
        partial void OnMarcaChanging(int value);
        partial void OnMarcaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comentarios
        {
            get
            {
                return _Comentarios;
            }
            set
            {
                OnComentariosChanging(value);
                ReportPropertyChanging("Comentarios");
                _Comentarios = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Comentarios");
                OnComentariosChanged();
            }
        }
        private string _Comentarios;
        partial void OnComentariosChanging(string value);
        partial void OnComentariosChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Minimo
        {
            get
            {
                return _Minimo;
            }
            set
            {
                OnMinimoChanging(value);
                ReportPropertyChanging("Minimo");
                _Minimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Minimo");
                OnMinimoChanged();
            }
        }
        private int _Minimo;
        partial void OnMinimoChanging(int value);
        partial void OnMinimoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdSubcategoria
        {
            get
            {
                return _IdSubcategoria;
            }
            set
            {
                OnIdSubcategoriaChanging(value);
                ReportPropertyChanging("IdSubcategoria");
                _IdSubcategoria = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSubcategoria");
                OnIdSubcategoriaChanged();
            }
        }
        private int _IdSubcategoria;
        partial void OnIdSubcategoriaChanging(int value);
        partial void OnIdSubcategoriaChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_ImgProducto_ProductoId_Producto_ProductoId", "ImgProducto")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<ImgProducto> ImgProducto
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ImgProducto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "ImgProducto");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ImgProducto>("electrondbModel.FK_ImgProducto_ProductoId_Producto_ProductoId", "ImgProducto", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_marca_marca_id", "Marca")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public Marca Marca1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_precio_producto_producto_id", "Precio")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Precio> Precio
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Precio>("electrondbModel.FK_precio_producto_producto_id", "Precio");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Precio>("electrondbModel.FK_precio_producto_producto_id", "Precio", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public SubcategoriaProducto SubcategoriaProducto
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SubcategoriaProducto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SubcategoriaProducto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Marca> Marca1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<SubcategoriaProducto> SubcategoriaProductoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SubcategoriaProducto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SubcategoriaProducto>("electrondbModel.FK_producto_subcategoriaproducto_idsubcategoria", "SubcategoriaProducto", value);
                }
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Proveedor")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Proveedor : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Proveedor object.
        /// </summary>
        /// <param name="proveedorId">Initial value of the ProveedorId property.</param>
        /// <param name="rut">Initial value of the Rut property.</param>
        /// <param name="comuna">Initial value of the Comuna property.</param>
        /// <param name="estado">Initial value of the Estado property.</param>
        public static Proveedor CreateProveedor(int proveedorId, string rut, int comuna, int estado)
        {
            Proveedor proveedor = new Proveedor();
            proveedor.ProveedorId = proveedorId;
            proveedor.Rut = rut;
            proveedor.Comuna = comuna;
            proveedor.Estado = estado;
            return proveedor;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProveedorId
        {
            get
            {
                return _ProveedorId;
            }
            set
            {
                if (_ProveedorId != value)
                {
                    OnProveedorIdChanging(value);
                    ReportPropertyChanging("ProveedorId");
                    _ProveedorId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProveedorId");
                    OnProveedorIdChanged();
                }
            }
        }
        private int _ProveedorId;
        partial void OnProveedorIdChanging(int value);
        partial void OnProveedorIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Rut
        {
            get
            {
                return _Rut;
            }
            set
            {
                OnRutChanging(value);
                ReportPropertyChanging("Rut");
                _Rut = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Rut");
                OnRutChanged();
            }
        }
        private string _Rut;
        partial void OnRutChanging(string value);
        partial void OnRutChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Nombre
        {
            get
            {
                return _Nombre;
            }
            set
            {
                OnNombreChanging(value);
                ReportPropertyChanging("Nombre");
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
                OnNombreChanged();
            }
        }
        private string _Nombre;
        partial void OnNombreChanging(string value);
        partial void OnNombreChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Giro
        {
            get
            {
                return _Giro;
            }
            set
            {
                OnGiroChanging(value);
                ReportPropertyChanging("Giro");
                _Giro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Giro");
                OnGiroChanged();
            }
        }
        private string _Giro;
        partial void OnGiroChanging(string value);
        partial void OnGiroChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Vendedor
        {
            get
            {
                return _Vendedor;
            }
            set
            {
                OnVendedorChanging(value);
                ReportPropertyChanging("Vendedor");
                _Vendedor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vendedor");
                OnVendedorChanged();
            }
        }
        private string _Vendedor;
        partial void OnVendedorChanging(string value);
        partial void OnVendedorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Telefono
        {
            get
            {
                return _Telefono;
            }
            set
            {
                OnTelefonoChanging(value);
                ReportPropertyChanging("Telefono");
                _Telefono = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Telefono");
                OnTelefonoChanged();
            }
        }
        private string _Telefono;
        partial void OnTelefonoChanging(string value);
        partial void OnTelefonoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Direccion1
        {
            get
            {
                return _Direccion1;
            }
            set
            {
                OnDireccion1Changing(value);
                ReportPropertyChanging("Direccion1");
                _Direccion1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Direccion1");
                OnDireccion1Changed();
            }
        }
        private string _Direccion1;
        partial void OnDireccion1Changing(string value);
        partial void OnDireccion1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Direccion2
        {
            get
            {
                return _Direccion2;
            }
            set
            {
                OnDireccion2Changing(value);
                ReportPropertyChanging("Direccion2");
                _Direccion2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Direccion2");
                OnDireccion2Changed();
            }
        }
        private string _Direccion2;
        partial void OnDireccion2Changing(string value);
        partial void OnDireccion2Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Comuna
        {
            get
            {
                return _Comuna;
            }
            set
            {
                OnComunaChanging(value);
                ReportPropertyChanging("Comuna");
                _Comuna = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Comuna");
                OnComunaChanged();
            }
        }
        private int _Comuna;
        partial void OnComunaChanging(int value);
        partial void OnComunaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                OnEmailChanging(value);
                ReportPropertyChanging("Email");
                _Email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
                OnEmailChanged();
            }
        }
        private string _Email;
        partial void OnEmailChanging(string value);
        partial void OnEmailChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Web
        {
            get
            {
                return _Web;
            }
            set
            {
                OnWebChanging(value);
                ReportPropertyChanging("Web");
                _Web = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Web");
                OnWebChanged();
            }
        }
        private string _Web;
        partial void OnWebChanging(string value);
        partial void OnWebChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Catalogo
        {
            get
            {
                return _Catalogo;
            }
            set
            {
                OnCatalogoChanging(value);
                ReportPropertyChanging("Catalogo");
                _Catalogo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Catalogo");
                OnCatalogoChanged();
            }
        }
        private string _Catalogo;
        partial void OnCatalogoChanging(string value);
        partial void OnCatalogoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> Creado
        {
            get
            {
                return _Creado;
            }
            set
            {
                OnCreadoChanging(value);
                ReportPropertyChanging("Creado");
                _Creado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Creado");
                OnCreadoChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _Creado;
        partial void OnCreadoChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCreadoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comentarios
        {
            get
            {
                return _Comentarios;
            }
            set
            {
                OnComentariosChanging(value);
                ReportPropertyChanging("Comentarios");
                _Comentarios = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Comentarios");
                OnComentariosChanged();
            }
        }
        private string _Comentarios;
        partial void OnComentariosChanging(string value);
        partial void OnComentariosChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Estado
        {
            get
            {
                return _Estado;
            }
            set
            {
                OnEstadoChanging(value);
                ReportPropertyChanging("Estado");
                _Estado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Estado");
                OnEstadoChanged();
            }
        }
        private int _Estado;
        partial void OnEstadoChanging(int value);
        partial void OnEstadoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_proveedor_proveedor_id", "Compra")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Compra> Compra
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Compra>("electrondbModel.FK_compra_proveedor_proveedor_id", "Compra");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Compra>("electrondbModel.FK_compra_proveedor_proveedor_id", "Compra", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_comuna_comuna_id", "Comuna")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public Comuna Comuna1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_estado_estado_id", "Estado")]
        [global::System.Xml.Serialization.SoapIgnore()]
        public Estado Estado1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Comuna> Comuna1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Estado> Estado1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
