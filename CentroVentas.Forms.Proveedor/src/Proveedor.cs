#pragma warning disable 1591

namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Proveedor")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Proveedor : global::System.Data.Objects.DataClasses.EntityObject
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
            // Builds a Proveedor with only the members the model marks non-nullable: the key, Rut,
            // Comuna and Estado. Every other string, and Creado, start null. This call does not
            // attach the object to any context.
            Proveedor proveedor = new Proveedor();
            proveedor.ProveedorId = proveedorId;
            // A null rut throws here, from the Rut setter, before the object is returned.
            proveedor.Rut = rut;
            // comuna and estado are plain foreign-key ids. This factory does not check that a
            // Comuna or Estado with that id exists.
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
                // This guard stops a re-assignment of the same ProveedorId from being reported.
                // The tracker refuses key changes on an entity it already tracks, so only real
                // changes should reach it.
                if (_ProveedorId != value)
                {
                    // ReportPropertyChanging must run before the field changes so the original
                    // value can be recorded, and ReportPropertyChanged must run after.
                    ReportPropertyChanging("ProveedorId");
                    _ProveedorId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProveedorId");
                }
            }
        }
        private int _ProveedorId;
    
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
                ReportPropertyChanging("Rut");
                // Rut is not nullable in the model. Passing false makes SetValidValue throw a
                // ConstraintException on null. An empty string still passes.
                _Rut = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Rut");
            }
        }
        private string _Rut;
    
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
                // Non-key setters like this one report a change on every assignment. Writing back
                // an unchanged Nombre still marks it as modified.
                ReportPropertyChanging("Nombre");
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
            }
        }
        private string _Nombre;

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
                ReportPropertyChanging("Giro");
                _Giro = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Giro");
            }
        }
        private string _Giro;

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
                ReportPropertyChanging("Vendedor");
                _Vendedor = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Vendedor");
            }
        }
        private string _Vendedor;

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
                ReportPropertyChanging("Telefono");
                _Telefono = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Telefono");
            }
        }
        private string _Telefono;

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
                ReportPropertyChanging("Direccion1");
                _Direccion1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Direccion1");
            }
        }
        private string _Direccion1;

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
                ReportPropertyChanging("Direccion2");
                _Direccion2 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Direccion2");
            }
        }
        private string _Direccion2;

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
                // Comuna has no equality guard, so every assignment is reported. It holds the id
                // for the same association that Comuna1 navigates through
                // FK_proveedor_comuna_comuna_id.
                ReportPropertyChanging("Comuna");
                _Comuna = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Comuna");
            }
        }
        private int _Comuna;
    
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
                ReportPropertyChanging("Email");
                // Email, Web and Catalogo are stored exactly as given. No format or length check
                // happens here.
                _Email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Email");
            }
        }
        private string _Email;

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
                ReportPropertyChanging("Web");
                _Web = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Web");
            }
        }
        private string _Web;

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
                ReportPropertyChanging("Catalogo");
                _Catalogo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Catalogo");
            }
        }
        private string _Catalogo;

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
                ReportPropertyChanging("Creado");
                // Nothing in this class or its factory sets Creado. It stays null unless it is
                // assigned.
                _Creado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Creado");
            }
        }
        private global::System.Nullable<global::System.DateTime> _Creado;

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
                ReportPropertyChanging("Comentarios");
                _Comentarios = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Comentarios");
            }
        }
        private string _Comentarios;
    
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
                ReportPropertyChanging("Estado");
                // Estado holds the id for the association that Estado1 navigates through
                // FK_proveedor_estado_estado_id. Like Comuna, it reports a change on every
                // assignment.
                _Estado = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Estado");
            }
        }
        private int _Estado;

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_compra_proveedor_proveedor_id", "Compra")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Compra> Compra
        {
            get
            {
                // Lists every Compra linked through FK_compra_proveedor_proveedor_id. The
                // relationship manager creates the collection on first access, so this getter
                // never returns null.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Compra>("electrondbModel.FK_compra_proveedor_proveedor_id", "Compra");
            }
            set
            {
                // Null is skipped. A non-null value is passed to InitializeRelatedCollection to
                // wire in an existing collection, for example after deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Compra>("electrondbModel.FK_compra_proveedor_proveedor_id", "Compra", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_comuna_comuna_id", "Comuna")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::CentroVentas.Forms.Proveedor.Comuna Comuna1
        {
            get
            {
                // This is named Comuna1 because the class already has an int member called Comuna.
                // It returns the entity held by the reference, or null when there is none.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna").Value;
            }
            // Assigning null removes the relationship, and assigning an entity replaces it. The
            // int Comuna is a separate member with its own setter.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::CentroVentas.Forms.Proveedor.Comuna> Comuna1Reference
        {
            get
            {
                // This exposes the EntityReference itself for Load, IsLoaded or EntityKey.
                // Browsable(false) keeps it out of property grids and designers.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna");
            }
            set
            {
                // Null is ignored, so the reference the manager already holds stays in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_proveedor_comuna_comuna_id", "Comuna", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_estado_estado_id", "Estado")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::CentroVentas.Forms.Proveedor.Estado Estado1
        {
            get
            {
                // This is named Estado1 because Estado is already the int member. It returns null
                // when no related Estado is held.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado").Value = value;
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::CentroVentas.Forms.Proveedor.Estado> Estado1Reference
        {
            get
            {
                // Same pattern as Comuna1Reference, applied to the Estado association. It is the
                // place to call Load or read EntityKey without going through Estado1.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CentroVentas.Forms.Proveedor.Estado>("electrondbModel.FK_proveedor_estado_estado_id", "Estado", value);
                }
            }
        }
        #endregion
    }
}

#pragma warning restore 1591
