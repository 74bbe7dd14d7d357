/*
 * Maps the Producto entity of electrondbModel onto an Entity Framework EntityObject, writing every
 * type fully qualified with global:: so the file needs no using directives. ProductoId is the key,
 * three strings and a creation date may be null, and the other ints are required. Scalar setters
 * bracket each write with ReportPropertyChanging and ReportPropertyChanged for the change tracker.
 * Navigation members keep no state and delegate to the RelationshipManager: Marca1 and
 * Marca1Reference reach one Marca over FK_producto_marca_marca_id, and Precio holds the prices
 * whose Producto1 points back here over FK_precio_producto_producto_id.
 */
namespace CentroVentas.Forms.Proveedor {
    #region Entities
    #region Producto
    /// <summary>
    /// Sin documentación de metadatos disponible.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Producto")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Producto : global::System.Data.Objects.DataClasses.EntityObject {
        /// <summary>
        /// Cree un nuevo objeto Producto.
        /// </summary>
        /// <param name="productoId">Valor inicial de la propiedad ProductoId.</param>
        /// <param name="tipoProducto">Valor inicial de la propiedad TipoProducto.</param>
        /// <param name="marca">Valor inicial de la propiedad Marca.</param>
        /// <param name="minimo">Valor inicial de la propiedad Minimo.</param>
        public static Producto CreateProducto(int productoId, int tipoProducto, int marca, int minimo) {
            // The strings and FechaCreado are not parameters, so a product made here has them
            // null. For example, CreateProducto(0, 2, 7, 10) leaves ProductoId at its default 0
            // without reporting the key, because the key setter skips an unchanged value. It then
            // reports TipoProducto 2, Marca 7 and Minimo 10.
            Producto producto = new Producto();
            producto.ProductoId = productoId;
            producto.TipoProducto = tipoProducto;
            producto.Marca = marca;
            producto.Minimo = minimo;
            return producto;
        }
        #region Propiedades primitivas
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProductoId {
            get {
                return _ProductoId;
            }
            set {
                // A write equal to the current key is skipped, so no change is reported. Only a
                // different id reaches the tracker as a key change.
                if (_ProductoId != value) {
                    ReportPropertyChanging("ProductoId");
                    _ProductoId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProductoId");
                }
            }
        }
        private int _ProductoId;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CodBarras {
            get {
                return _CodBarras;
            }
            set {
                ReportPropertyChanging("CodBarras");
                // The true argument marks the string as nullable, so null is stored. SetValidValue
                // rejects null only when that flag is false.
                _CodBarras = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CodBarras");
            }
        }
        private string _CodBarras;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Descripcion {
            get {
                return _Descripcion;
            }
            set {
                ReportPropertyChanging("Descripcion");
                // Descripcion uses the same nullable rule as CodBarras.
                _Descripcion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descripcion");
            }
        }
        private string _Descripcion;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int TipoProducto {
            get {
                return _TipoProducto;
            }
            set {
                ReportPropertyChanging("TipoProducto");
                // TipoProducto is a required int, and the setter applies no range check.
                _TipoProducto = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TipoProducto");
            }
        }
        private int _TipoProducto;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> FechaCreado {
            get {
                return _FechaCreado;
            }
            set {
                ReportPropertyChanging("FechaCreado");
                // Nothing in this class fills the date on creation, so it stays null until
                // assigned.
                _FechaCreado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaCreado");
            }
        }
        private global::System.Nullable<global::System.DateTime> _FechaCreado;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Marca {
            get {
                return _Marca;
            }
            set {
                ReportPropertyChanging("Marca");
                // The int column keeps the name Marca. That is why the navigation to the Marca
                // entity is called Marca1, since two members of one class cannot share a name.
                _Marca = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Marca");
            }
        }
        private int _Marca;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comentarios {
            get {
                return _Comentarios;
            }
            set {
                ReportPropertyChanging("Comentarios");
                // Comentarios is nullable like the other strings.
                _Comentarios = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Comentarios");
            }
        }
        private string _Comentarios;
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Minimo {
            get {
                return _Minimo;
            }
            set {
                ReportPropertyChanging("Minimo");
                // No range check is applied, so a negative Minimo is stored as given.
                _Minimo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Minimo");
            }
        }
        private int _Minimo;
        #endregion
    
        #region Propiedades de navegación
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_producto_marca_marca_id", "Marca")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::CentroVentas.Forms.Proveedor.Marca Marca1 {
            get {
                // Reads Value of the EntityReference for role Marca, the same reference that
                // Marca1Reference returns, so both show one related Marca.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca").Value;
            }
            // Assigning a Marca links it, and assigning null removes the link.
            set {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca").Value = value;
            }
        }
    
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::CentroVentas.Forms.Proveedor.Marca> Marca1Reference {
            get {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca");
            }
            set {
                // A null assignment is ignored. A non-null EntityReference is joined through
                // InitializeRelatedReference for role Marca.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<global::CentroVentas.Forms.Proveedor.Marca>("electrondbModel.FK_producto_marca_marca_id", "Marca", value);
                }
            }
        }
        /// <summary>
        /// Sin documentación de metadatos disponible.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_precio_producto_producto_id", "Precio")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Precio> Precio {
            get {
                // This is the Precio-role end of FK_precio_producto_producto_id, and
                // Precio.Producto1 is the other end. Adding to this collection or setting that
                // property expresses the same link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Precio>("electrondbModel.FK_precio_producto_producto_id", "Precio");
            }
            set {
                // Null is ignored, so the current links stay. A non-null collection is joined
                // through InitializeRelatedCollection.
                if ((value != null)) {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Precio>("electrondbModel.FK_precio_producto_producto_id", "Precio", value);
                }
            }
        }
        #endregion
    
    }
    #endregion
    
    #endregion
    
}
