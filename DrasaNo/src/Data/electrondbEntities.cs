/*
 * Maps an Entity Framework ObjectContext and three entity classes (CategoriaProducto, Compra,
 * Comuna) onto the electrondbModel conceptual model, so callers can query and store rows as typed
 * objects. A caller builds an electrondbEntities context, reads one of its ObjectSet properties to
 * query, or calls an AddTo method to queue a new entity, and later saves through the ObjectContext
 * base. Each ObjectSet is built on first read and cached in a private field for the life of that
 * context. The entity setters report changes through EntityObject so the context's state manager
 * knows what to persist. Related rows are reached through the RelationshipManager by relationship
 * and role name, and they load lazily because all three constructors turn lazy loading on.
 */
using System;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DrasaNo.Data
{
    #region Contextos
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class electrondbEntities : ObjectContext
    {
        #region Constructores
    
        /// <summary>
        /// Inicializar una nueva instancia de electrondbEntities object.
        /// </summary>
        public electrondbEntities()
            : base("name=electrondbEntities", "electrondbEntities")
        {
            // The base call passes "name=electrondbEntities", so Entity Framework reads the
            // connection string of that name from the application configuration. The second
            // argument makes electrondbEntities the default container, which is why set names such
            // as "Compra" resolve without a container prefix. Lazy loading lets navigation
            // properties such as Compra.Estado1 fetch their related row on first read while the
            // entity is attached to this context. Without it they stay empty until loaded
            // explicitly through the matching Reference or collection Load call.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Inicializar una nueva instancia de electrondbEntities object.
        /// </summary>
        public electrondbEntities(string connectionString)
            : base(connectionString, "electrondbEntities")
        {
            // The connection string may be a full entity connection string or the "name=" form.
            // Each constructor is a separate entry point, so each one must set lazy loading
            // itself. Leaving it out of one would make contexts behave differently depending on
            // how they were built.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Inicializar una nueva instancia de electrondbEntities object.
        /// </summary>
        public electrondbEntities(global::System.Data.EntityClient.EntityConnection connection)
            : base(connection, "electrondbEntities")
        {
            // The caller supplies an already built EntityConnection, and its metadata must
            // describe the electrondbEntities container, or set names will not resolve.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
        #region Propiedades ObjectSet
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Compra> Compra
        {
            // Reading this property does not query the database. The ObjectSet is only a queryable
            // starting point, and rows are fetched when a query built on it is enumerated.
            get
            {
                // The null check runs on every read. Only the first read creates the set, and
                // every later read on the same context returns that same instance.
                if ((_Compra == null))
                {
                    // The string must match an entity set name in the default container. A
                    // misspelling compiles, but it fails at runtime on the first read of this
                    // property.
                    _Compra = base.CreateObjectSet<Compra>("Compra");
                }
                return _Compra;
            }
        }
        /// <summary>
        /// Stays null until the Compra getter first runs, and lives as long as the context that
        /// owns it.
        /// </summary>
        private ObjectSet<Compra> _Compra;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Comuna> Comuna
        {
            get
            {
                if ((_Comuna == null))
                {
                    // Comuna rows come back as the Comuna class defined below, keyed by ComunaId.
                    _Comuna = base.CreateObjectSet<Comuna>("Comuna");
                }
                return _Comuna;
            }
        }
        private ObjectSet<Comuna> _Comuna;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<DetalleCompra> DetalleCompra
        {
            get
            {
                if ((_DetalleCompra == null))
                {
                    // The same DetalleCompra entities are also reachable per purchase through
                    // Compra.DetalleCompra. This set queries all of them, whatever their parent.
                    _DetalleCompra = base.CreateObjectSet<DetalleCompra>("DetalleCompra");
                }
                return _DetalleCompra;
            }
        }
        private ObjectSet<DetalleCompra> _DetalleCompra;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Estado> Estado
        {
            get
            {
                if ((_Estado == null))
                {
                    // Estado entities are the target of Compra.Estado1 through the
                    // FK_compra_estado_estado_id relationship.
                    _Estado = base.CreateObjectSet<Estado>("Estado");
                }
                return _Estado;
            }
        }
        private ObjectSet<Estado> _Estado;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Funcion> Funcion
        {
            get
            {
                if ((_Funcion == null))
                {
                    _Funcion = base.CreateObjectSet<Funcion>("Funcion");
                }
                return _Funcion;
            }
        }
        private ObjectSet<Funcion> _Funcion;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<ImgProducto> ImgProducto
        {
            get
            {
                if ((_ImgProducto == null))
                {
                    _ImgProducto = base.CreateObjectSet<ImgProducto>("ImgProducto");
                }
                return _ImgProducto;
            }
        }
        private ObjectSet<ImgProducto> _ImgProducto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Marca> Marca
        {
            get
            {
                if ((_Marca == null))
                {
                    _Marca = base.CreateObjectSet<Marca>("Marca");
                }
                return _Marca;
            }
        }
        private ObjectSet<Marca> _Marca;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Opciones> Opciones
        {
            get
            {
                if ((_Opciones == null))
                {
                    _Opciones = base.CreateObjectSet<Opciones>("Opciones");
                }
                return _Opciones;
            }
        }
        private ObjectSet<Opciones> _Opciones;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Permisos> Permisos
        {
            get
            {
                if ((_Permisos == null))
                {
                    _Permisos = base.CreateObjectSet<Permisos>("Permisos");
                }
                return _Permisos;
            }
        }
        private ObjectSet<Permisos> _Permisos;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Precio> Precio
        {
            get
            {
                if ((_Precio == null))
                {
                    _Precio = base.CreateObjectSet<Precio>("Precio");
                }
                return _Precio;
            }
        }
        private ObjectSet<Precio> _Precio;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Producto> Producto
        {
            get
            {
                if ((_Producto == null))
                {
                    _Producto = base.CreateObjectSet<Producto>("Producto");
                }
                return _Producto;
            }
        }
        private ObjectSet<Producto> _Producto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Proveedor> Proveedor
        {
            get
            {
                if ((_Proveedor == null))
                {
                    // Proveedor entities are reachable from this set, from Compra.Proveedor1, and
                    // from the Comuna.Proveedor collection.
                    _Proveedor = base.CreateObjectSet<Proveedor>("Proveedor");
                }
                return _Proveedor;
            }
        }
        private ObjectSet<Proveedor> _Proveedor;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Provincia> Provincia
        {
            get
            {
                if ((_Provincia == null))
                {
                    // Provincia entities are the target that Comuna.Provincia1 resolves to.
                    _Provincia = base.CreateObjectSet<Provincia>("Provincia");
                }
                return _Provincia;
            }
        }
        private ObjectSet<Provincia> _Provincia;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Region> Region
        {
            get
            {
                if ((_Region == null))
                {
                    _Region = base.CreateObjectSet<Region>("Region");
                }
                return _Region;
            }
        }
        private ObjectSet<Region> _Region;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<TipoPago> TipoPago
        {
            get
            {
                if ((_TipoPago == null))
                {
                    // TipoPago entities are the target of Compra.TipoPago1.
                    _TipoPago = base.CreateObjectSet<TipoPago>("TipoPago");
                }
                return _TipoPago;
            }
        }
        private ObjectSet<TipoPago> _TipoPago;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<TipoUsuario> TipoUsuario
        {
            get
            {
                if ((_TipoUsuario == null))
                {
                    _TipoUsuario = base.CreateObjectSet<TipoUsuario>("TipoUsuario");
                }
                return _TipoUsuario;
            }
        }
        private ObjectSet<TipoUsuario> _TipoUsuario;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Usuario> Usuario
        {
            get
            {
                if ((_Usuario == null))
                {
                    // Usuario entities are the target of Compra.Usuario1.
                    _Usuario = base.CreateObjectSet<Usuario>("Usuario");
                }
                return _Usuario;
            }
        }
        private ObjectSet<Usuario> _Usuario;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<CategoriaProducto> CategoriaProducto
        {
            get
            {
                if ((_CategoriaProducto == null))
                {
                    // Each CategoriaProducto is keyed by IdCategoria and reaches its subcategories
                    // through its SubcategoriaProducto collection.
                    _CategoriaProducto = base.CreateObjectSet<CategoriaProducto>("CategoriaProducto");
                }
                return _CategoriaProducto;
            }
        }
        private ObjectSet<CategoriaProducto> _CategoriaProducto;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<SubcategoriaProducto> SubcategoriaProducto
        {
            get
            {
                if ((_SubcategoriaProducto == null))
                {
                    // This set queries subcategories directly; the ones belonging to one category
                    // are also reachable from that CategoriaProducto.
                    _SubcategoriaProducto = base.CreateObjectSet<SubcategoriaProducto>("SubcategoriaProducto");
                }
                return _SubcategoriaProducto;
            }
        }
        private ObjectSet<SubcategoriaProducto> _SubcategoriaProducto;

        #endregion
    	#region Adicionar a ObjectSet methods
    	/// <summary>
    	/// Pretty method for adding Compra in the Compra EntitySet
    	/// </summary>
    	public void AddToCompra(Compra compra)
    	{
    		// AddObject puts the entity into the context in the Added state, and nothing reaches
    		// the database until the context saves. Related objects reachable through its
    		// navigation properties that are not already tracked are added along with it. For
    		// example, a new Compra holding two new DetalleCompra entries leads to three inserts.
    		// Calling Compra.AddObject on the ObjectSet has the same effect.
    		base.AddObject("Compra", compra);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Comuna in the Comuna EntitySet
    	/// </summary>
    	public void AddToComuna(Comuna comuna)
    	{
    		// The set name passed here must match the one used by the Comuna getter above, or the
    		// entity lands in a different set or the call fails.
    		base.AddObject("Comuna", comuna);
    	}
    
    	/// <summary>
    	/// Pretty method for adding DetalleCompra in the DetalleCompra EntitySet
    	/// </summary>
    	public void AddToDetalleCompra(DetalleCompra detalleCompra)
    	{
    		// A DetalleCompra added alone enters the Added state in the same way as the other
    		// sets.
    		base.AddObject("DetalleCompra", detalleCompra);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Estado in the Estado EntitySet
    	/// </summary>
    	public void AddToEstado(Estado estado)
    	{
    		base.AddObject("Estado", estado);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Funcion in the Funcion EntitySet
    	/// </summary>
    	public void AddToFuncion(Funcion funcion)
    	{
    		base.AddObject("Funcion", funcion);
    	}
    
    	/// <summary>
    	/// Pretty method for adding ImgProducto in the ImgProducto EntitySet
    	/// </summary>
    	public void AddToImgProducto(ImgProducto imgProducto)
    	{
    		base.AddObject("ImgProducto", imgProducto);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Marca in the Marca EntitySet
    	/// </summary>
    	public void AddToMarca(Marca marca)
    	{
    		base.AddObject("Marca", marca);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Opciones in the Opciones EntitySet
    	/// </summary>
    	public void AddToOpciones(Opciones opciones)
    	{
    		base.AddObject("Opciones", opciones);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Permisos in the Permisos EntitySet
    	/// </summary>
    	public void AddToPermisos(Permisos permisos)
    	{
    		base.AddObject("Permisos", permisos);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Precio in the Precio EntitySet
    	/// </summary>
    	public void AddToPrecio(Precio precio)
    	{
    		base.AddObject("Precio", precio);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Producto in the Producto EntitySet
    	/// </summary>
    	public void AddToProducto(Producto producto)
    	{
    		base.AddObject("Producto", producto);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Proveedor in the Proveedor EntitySet
    	/// </summary>
    	public void AddToProveedor(Proveedor proveedor)
    	{
    		base.AddObject("Proveedor", proveedor);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Provincia in the Provincia EntitySet
    	/// </summary>
    	public void AddToProvincia(Provincia provincia)
    	{
    		base.AddObject("Provincia", provincia);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Region in the Region EntitySet
    	/// </summary>
    	public void AddToRegion(Region region)
    	{
    		base.AddObject("Region", region);
    	}
    
    	/// <summary>
    	/// Pretty method for adding TipoPago in the TipoPago EntitySet
    	/// </summary>
    	public void AddToTipoPago(TipoPago tipoPago)
    	{
    		base.AddObject("TipoPago", tipoPago);
    	}
    
    	/// <summary>
    	/// Pretty method for adding TipoUsuario in the TipoUsuario EntitySet
    	/// </summary>
    	public void AddToTipoUsuario(TipoUsuario tipoUsuario)
    	{
    		base.AddObject("TipoUsuario", tipoUsuario);
    	}
    
    	/// <summary>
    	/// Pretty method for adding Usuario in the Usuario EntitySet
    	/// </summary>
    	public void AddToUsuario(Usuario usuario)
    	{
    		base.AddObject("Usuario", usuario);
    	}
    
    	/// <summary>
    	/// Pretty method for adding CategoriaProducto in the CategoriaProducto EntitySet
    	/// </summary>
    	public void AddToCategoriaProducto(CategoriaProducto categoriaProducto)
    	{
    		// Adding a CategoriaProducto also adds any new subcategories already placed in its
    		// SubcategoriaProducto collection.
    		base.AddObject("CategoriaProducto", categoriaProducto);
    	}
    
    	/// <summary>
    	/// Pretty method for adding SubcategoriaProducto in the SubcategoriaProducto EntitySet
    	/// </summary>
    	public void AddToSubcategoriaProducto(SubcategoriaProducto subcategoriaProducto)
    	{
    		// The string names the set; the runtime type of the argument must be
    		// SubcategoriaProducto or a type mapped to that set.
    		base.AddObject("SubcategoriaProducto", subcategoriaProducto);
    	}

        #endregion
    }

    #endregion
    
    #region Entidades

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="CategoriaProducto")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CategoriaProducto : EntityObject
    {
        #region Metodo de Fabrica
    
        /// <summary>
        /// Create a new CategoriaProducto object.
        /// </summary>
        /// <param name="idCategoria">Initial value of the IdCategoria property.</param>
        /// <param name="nombreCategoria">Initial value of the NombreCategoria property.</param>
        public static CategoriaProducto CreateCategoriaProducto(global::System.Int32 idCategoria, global::System.String nombreCategoria)
        {
            // The new object is not attached to any context. Its setters still run the
            // notification sequence, but no state manager records anything until it is added.
            CategoriaProducto categoriaProducto = new CategoriaProducto();
            // The key setter compares against the current field, which starts at 0. So
            // CreateCategoriaProducto(0, name) skips the setter body entirely, while an id of 5
            // runs the full sequence.
            categoriaProducto.IdCategoria = idCategoria;
            // NombreCategoria is non-nullable, so a null name throws ConstraintException here and
            // no object is returned.
            categoriaProducto.NombreCategoria = nombreCategoria;
            return categoriaProducto;
        }

        #endregion
        #region Propiedades primitivas
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 IdCategoria
        {
            get
            {
                return _IdCategoria;
            }
            set
            {
                // The equality guard makes assigning the same key a no-op, even on a tracked
                // entity. A different value on a tracked entity is rejected by change tracking
                // with InvalidOperationException, because key properties cannot change once the
                // entity is tracked.
                if (_IdCategoria != value)
                {
                    // This hook runs before the tracker is told anything. It receives the proposed
                    // value while the field still holds the old one.
                    OnIdCategoriaChanging(value);
                    // ReportPropertyChanging must come before the assignment and
                    // ReportPropertyChanged after it. The tracker uses the first call to capture
                    // the original value, and swapping them would record the new value as the
                    // original.
                    ReportPropertyChanging("IdCategoria");
                    // For an Int32, SetValidValue returns the value unchanged, so this step adds
                    // no check for the key.
                    _IdCategoria = StructuralObject.SetValidValue(value);
                    // For an attached entity this marks the property modified in the state
                    // manager. It also raises PropertyChanged for bound listeners.
                    ReportPropertyChanged("IdCategoria");
                    OnIdCategoriaChanged();
                }
            }
        }
        private global::System.Int32 _IdCategoria;
        /// <summary>
        /// The body is empty, so calling it has no effect. Code placed here would see the incoming
        /// key before the field changes.
        /// </summary>
        private void OnIdCategoriaChanging(global::System.Int32 value)
        {
        }
        private void OnIdCategoriaChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String NombreCategoria
        {
            get
            {
                return _NombreCategoria;
            }
            set
            {
                // Unlike the key setter, there is no equality check. Assigning the same string
                // again still runs the whole notification sequence.
                OnNombreCategoriaChanging(value);
                ReportPropertyChanging("NombreCategoria");
                // The false argument declares the value non-nullable, so null throws
                // ConstraintException and the field keeps its previous value.
                _NombreCategoria = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NombreCategoria");
                OnNombreCategoriaChanged();
            }
        }
        /// <summary>
        /// A CategoriaProducto built with new instead of the factory holds null here until the name
        /// is set.
        /// </summary>
        private global::System.String _NombreCategoria;
        private void OnNombreCategoriaChanging(global::System.String value)
        {
        }
        private void OnNombreCategoriaChanged()
        {
        }

        #endregion

        #region Propiedades de navegación
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_subcategoriaproducto_categoriaproducto_idcategoria", "SubcategoriaProducto")]
        public EntityCollection<SubcategoriaProducto> SubcategoriaProducto
        {
            // XmlIgnore and SoapIgnore keep this collection out of XML and SOAP output, so those
            // serializers write only scalar values. DataMember keeps it in DataContract
            // serialization, where IsReference=true on the class writes repeated objects as
            // references and lets cycles serialize.
            get
            {
                // The relationship name must carry the electrondbModel namespace, and the role
                // must match the attribute above. On an attached entity with lazy loading,
                // enumerating the returned collection loads the subcategories.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SubcategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "SubcategoriaProducto");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place. A
                // non-null collection is attached as the related end, which is how a deserialized
                // graph gets reconnected.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SubcategoriaProducto>("electrondbModel.FK_subcategoriaproducto_categoriaproducto_idcategoria", "SubcategoriaProducto", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Compra")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Compra : EntityObject
    {
        #region Metodo de Fabrica
    
        /// <summary>
        /// Create a new Compra object.
        /// </summary>
        /// <param name="compraId">Initial value of the CompraId property.</param>
        /// <param name="orden">Initial value of the Orden property.</param>
        /// <param name="usuario">Initial value of the Usuario property.</param>
        /// <param name="proveedor">Initial value of the Proveedor property.</param>
        /// <param name="comentarios">Initial value of the Comentarios property.</param>
        /// <param name="tipoPago">Initial value of the TipoPago property.</param>
        /// <param name="estado">Initial value of the Estado property.</param>
        public static Compra CreateCompra(global::System.Int32 compraId, global::System.String orden, global::System.Int32 usuario, global::System.Int32 proveedor, global::System.String comentarios, global::System.Int32 tipoPago, global::System.Int32 estado)
        {
            // Only the seven non-nullable properties are set. FechaPedido, Documento, FechaPago
            // and FechaFechaRecivo stay null until assigned.
            Compra compra = new Compra();
            // CompraId starts at 0, so passing 0 skips the guarded setter body and leaves the key
            // at its default.
            compra.CompraId = compraId;
            // A null orden throws ConstraintException here, after CompraId is set but before any
            // later property.
            compra.Orden = orden;
            // Usuario holds an integer value. The Usuario entity itself is reached through
            // Usuario1.
            compra.Usuario = usuario;
            compra.Proveedor = proveedor;
            // Comentarios is declared non-nullable, so callers must pass a string even when there
            // is nothing to comment.
            compra.Comentarios = comentarios;
            compra.TipoPago = tipoPago;
            compra.Estado = estado;
            return compra;
        }

        #endregion
        #region Propiedades primitivas
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 CompraId
        {
            get
            {
                return _CompraId;
            }
            set
            {
                // As with the other keys, the same value is a no-op, and a different value on a
                // tracked Compra is rejected.
                if (_CompraId != value)
                {
                    OnCompraIdChanging(value);
                    ReportPropertyChanging("CompraId");
                    _CompraId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CompraId");
                    OnCompraIdChanged();
                }
            }
        }
        private global::System.Int32 _CompraId;
        private void OnCompraIdChanging(global::System.Int32 value)
        {
        }
        private void OnCompraIdChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Orden
        {
            get
            {
                return _Orden;
            }
            set
            {
                OnOrdenChanging(value);
                ReportPropertyChanging("Orden");
                // A null Orden throws ConstraintException and the old value is kept.
                _Orden = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Orden");
                OnOrdenChanged();
            }
        }
        private global::System.String _Orden;
        private void OnOrdenChanging(global::System.String value)
        {
        }
        private void OnOrdenChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Usuario
        {
            get
            {
                return _Usuario;
            }
            set
            {
                // This is the integer property, separate from the Usuario1 navigation property,
                // which carries the related entity.
                OnUsuarioChanging(value);
                ReportPropertyChanging("Usuario");
                _Usuario = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Usuario");
                OnUsuarioChanged();
            }
        }
        private global::System.Int32 _Usuario;
        private void OnUsuarioChanging(global::System.Int32 value)
        {
        }
        private void OnUsuarioChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Proveedor
        {
            get
            {
                return _Proveedor;
            }
            set
            {
                OnProveedorChanging(value);
                ReportPropertyChanging("Proveedor");
                _Proveedor = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Proveedor");
                OnProveedorChanged();
            }
        }
        private global::System.Int32 _Proveedor;
        private void OnProveedorChanging(global::System.Int32 value)
        {
        }
        private void OnProveedorChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> FechaPedido
        {
            get
            {
                return _FechaPedido;
            }
            set
            {
                OnFechaPedidoChanging(value);
                ReportPropertyChanging("FechaPedido");
                // SetValidValue on a Nullable<DateTime> passes null through, so clearing the date
                // is allowed.
                _FechaPedido = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaPedido");
                OnFechaPedidoChanged();
            }
        }
        private Nullable<global::System.DateTime> _FechaPedido;
        private void OnFechaPedidoChanging(Nullable<global::System.DateTime> value)
        {
        }
        private void OnFechaPedidoChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Comentarios
        {
            get
            {
                return _Comentarios;
            }
            set
            {
                OnComentariosChanging(value);
                ReportPropertyChanging("Comentarios");
                // Non-nullable, the same as Orden: null is rejected.
                _Comentarios = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Comentarios");
                OnComentariosChanged();
            }
        }
        private global::System.String _Comentarios;
        private void OnComentariosChanging(global::System.String value)
        {
        }
        private void OnComentariosChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 TipoPago
        {
            get
            {
                return _TipoPago;
            }
            set
            {
                OnTipoPagoChanging(value);
                ReportPropertyChanging("TipoPago");
                // The integer TipoPago sits beside the TipoPago1 navigation property, which
                // returns the related entity.
                _TipoPago = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TipoPago");
                OnTipoPagoChanged();
            }
        }
        private global::System.Int32 _TipoPago;
        private void OnTipoPagoChanging(global::System.Int32 value)
        {
        }
        private void OnTipoPagoChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Estado
        {
            get
            {
                return _Estado;
            }
            set
            {
                OnEstadoChanging(value);
                ReportPropertyChanging("Estado");
                // The integer Estado is distinct from Estado1, which returns the related Estado
                // entity.
                _Estado = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Estado");
                OnEstadoChanged();
            }
        }
        private global::System.Int32 _Estado;
        private void OnEstadoChanging(global::System.Int32 value)
        {
        }
        private void OnEstadoChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Documento
        {
            get
            {
                return _Documento;
            }
            set
            {
                OnDocumentoChanging(value);
                ReportPropertyChanging("Documento");
                // The true argument marks Documento nullable, so null is stored as is. Orden and
                // Comentarios reject null instead.
                _Documento = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Documento");
                OnDocumentoChanged();
            }
        }
        private global::System.String _Documento;
        private void OnDocumentoChanging(global::System.String value)
        {
        }
        private void OnDocumentoChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> FechaPago
        {
            get
            {
                return _FechaPago;
            }
            set
            {
                OnFechaPagoChanging(value);
                ReportPropertyChanging("FechaPago");
                // Nullable date: null is accepted, and the factory leaves it null.
                _FechaPago = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaPago");
                OnFechaPagoChanged();
            }
        }
        private Nullable<global::System.DateTime> _FechaPago;
        private void OnFechaPagoChanging(Nullable<global::System.DateTime> value)
        {
        }
        private void OnFechaPagoChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> FechaFechaRecivo
        {
            get
            {
                return _FechaFechaRecivo;
            }
            set
            {
                OnFechaFechaRecivoChanging(value);
                ReportPropertyChanging("FechaFechaRecivo");
                // Nullable, the same as the other dates; the factory does not set it.
                _FechaFechaRecivo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FechaFechaRecivo");
                OnFechaFechaRecivoChanged();
            }
        }
        private Nullable<global::System.DateTime> _FechaFechaRecivo;
        private void OnFechaFechaRecivoChanging(Nullable<global::System.DateTime> value)
        {
        }
        private void OnFechaFechaRecivoChanged()
        {
        }

        #endregion

        #region Propiedades de navegación
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_estado_estado_id", "Estado")]
        public Estado Estado1
        {
            get
            {
                // Returns the Value of the EntityReference. On an attached Compra with lazy
                // loading, the first read loads the Estado from the database. On a detached
                // Compra, or when nothing is related, it returns null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_compra_estado_estado_id", "Estado").Value;
            }
            // Setting Value changes the relationship in the state manager, and assigning null
            // removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_compra_estado_estado_id", "Estado").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Estado> Estado1Reference
        {
            get
            {
                // Returns the same EntityReference that Estado1 reads through. Callers can use it
                // to call Load or check IsLoaded explicitly. Browsable(false) hides it from
                // designers and property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Estado>("electrondbModel.FK_compra_estado_estado_id", "Estado");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is attached as this
                // relationship end, which is used when a deserialized Compra brings its reference
                // with it.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Estado>("electrondbModel.FK_compra_estado_estado_id", "Estado", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_proveedor_proveedor_id", "Proveedor")]
        public Proveedor Proveedor1
        {
            get
            {
                // Resolves through FK_compra_proveedor_proveedor_id. Lazy loading fetches the
                // Proveedor on first read while the Compra is attached.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Proveedor>("electrondbModel.FK_compra_proveedor_proveedor_id", "Proveedor").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Proveedor>("electrondbModel.FK_compra_proveedor_proveedor_id", "Proveedor").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Proveedor> Proveedor1Reference
        {
            get
            {
                // Exposes the EntityReference behind Proveedor1 for explicit loading and
                // inspection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Proveedor>("electrondbModel.FK_compra_proveedor_proveedor_id", "Proveedor");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Proveedor>("electrondbModel.FK_compra_proveedor_proveedor_id", "Proveedor", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_tipopago_tipopago_id", "TipoPago")]
        public TipoPago TipoPago1
        {
            get
            {
                // Reads the related TipoPago; returns null when none is related or it is not
                // loaded and cannot load.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoPago>("electrondbModel.FK_compra_tipopago_tipopago_id", "TipoPago").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoPago>("electrondbModel.FK_compra_tipopago_tipopago_id", "TipoPago").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TipoPago> TipoPago1Reference
        {
            get
            {
                // The same EntityReference instance backs TipoPago1, so loading through it also
                // fills that property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TipoPago>("electrondbModel.FK_compra_tipopago_tipopago_id", "TipoPago");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TipoPago>("electrondbModel.FK_compra_tipopago_tipopago_id", "TipoPago", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_usuario_usuario_id", "Usuario")]
        public Usuario Usuario1
        {
            get
            {
                // Resolves the related Usuario through FK_compra_usuario_usuario_id, loading it
                // lazily on an attached Compra.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_compra_usuario_usuario_id", "Usuario").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_compra_usuario_usuario_id", "Usuario").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Usuario> Usuario1Reference
        {
            get
            {
                // Returns the EntityReference behind Usuario1; null assignments to this property's
                // setter are ignored.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Usuario>("electrondbModel.FK_compra_usuario_usuario_id", "Usuario");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Usuario>("electrondbModel.FK_compra_usuario_usuario_id", "Usuario", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_detallecompra_idcompra_compra_id", "DetalleCompra")]
        public EntityCollection<DetalleCompra> DetalleCompra
        {
            get
            {
                // Returns the purchase's line items. Enumerating it on an attached Compra loads
                // them lazily, and adding to it relates new DetalleCompra entries to this
                // purchase.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "DetalleCompra");
            }
            set
            {
                // A null assignment is ignored. A non-null collection is attached as the
                // DetalleCompra end, which happens when a serialized Compra is read back with its
                // lines.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DetalleCompra>("electrondbModel.FK_detallecompra_idcompra_compra_id", "DetalleCompra", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Comuna")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Comuna : EntityObject
    {
        #region Metodo de Fabrica
    
        /// <summary>
        /// Create a new Comuna object.
        /// </summary>
        /// <param name="comunaId">Initial value of the ComunaId property.</param>
        /// <param name="provincia">Initial value of the Provincia property.</param>
        public static Comuna CreateComuna(global::System.Int32 comunaId, global::System.Int32 provincia)
        {
            // Only ComunaId and Provincia are set; NombreComuna is nullable and stays null.
            Comuna comuna = new Comuna();
            // An id of 0 equals the default, so the guarded setter body does not run; any other id
            // runs the full notification sequence.
            comuna.ComunaId = comunaId;
            comuna.Provincia = provincia;
            return comuna;
        }

        #endregion
        #region Propiedades primitivas
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ComunaId
        {
            get
            {
                return _ComunaId;
            }
            set
            {
                // The same key rule as the other entities applies: an unchanged value does
                // nothing, and a changed one on a tracked Comuna is rejected.
                if (_ComunaId != value)
                {
                    OnComunaIdChanging(value);
                    ReportPropertyChanging("ComunaId");
                    _ComunaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ComunaId");
                    OnComunaIdChanged();
                }
            }
        }
        private global::System.Int32 _ComunaId;
        private void OnComunaIdChanging(global::System.Int32 value)
        {
        }
        private void OnComunaIdChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NombreComuna
        {
            get
            {
                return _NombreComuna;
            }
            set
            {
                OnNombreComunaChanging(value);
                ReportPropertyChanging("NombreComuna");
                // The true argument allows a null name, unlike NombreCategoria, which rejects it.
                _NombreComuna = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NombreComuna");
                OnNombreComunaChanged();
            }
        }
        private global::System.String _NombreComuna;
        private void OnNombreComunaChanging(global::System.String value)
        {
        }
        private void OnNombreComunaChanged()
        {
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Provincia
        {
            get
            {
                return _Provincia;
            }
            set
            {
                OnProvinciaChanging(value);
                ReportPropertyChanging("Provincia");
                // The integer Provincia is separate from Provincia1, which returns the related
                // Provincia entity.
                _Provincia = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Provincia");
                OnProvinciaChanged();
            }
        }
        private global::System.Int32 _Provincia;
        private void OnProvinciaChanging(global::System.Int32 value)
        {
        }
        private void OnProvinciaChanged()
        {
        }

        #endregion

        #region Propiedades de navegación
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Comuna_Provincia_Provincia_Id", "Provincia")]
        public Provincia Provincia1
        {
            get
            {
                // Resolves through FK_Comuna_Provincia_Provincia_Id. The relationship string must
                // match the attribute exactly, including its letter case.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Provincia> Provincia1Reference
        {
            get
            {
                // Returns the EntityReference behind Provincia1, for calling Load or checking
                // IsLoaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_comuna_comuna_id", "Proveedor")]
        public EntityCollection<Proveedor> Proveedor
        {
            get
            {
                // This is the Comuna side of FK_proveedor_comuna_comuna_id. The collection holds
                // the Proveedor entities on the many side, loaded lazily when enumerated on an
                // attached Comuna.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_comuna_comuna_id", "Proveedor");
            }
            set
            {
                // A null assignment is ignored, as in the other collection setters; only a
                // non-null collection is attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_comuna_comuna_id", "Proveedor", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
