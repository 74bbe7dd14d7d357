namespace CentroVentas.Forms.Proveedor {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Comuna")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Comuna : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new Comuna object.
        /// </summary>
        /// <param name="comunaId">Initial value of the ComunaId property.</param>
        /// <param name="provincia">Initial value of the Provincia property.</param>
        public static Comuna CreateComuna(global::System.Int32 comunaId, global::System.Int32 provincia) {
            Comuna comuna = new Comuna();
            comuna.ComunaId = comunaId;
            comuna.Provincia = provincia;
            return comuna;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ComunaId {
            get {
                return _ComunaId;
            }
            set {
                if ((_ComunaId != value)) {
                    OnComunaIdChanging(value);
                    ReportPropertyChanging("ComunaId");
                    _ComunaId = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ComunaId");
                    OnComunaIdChanged();
                }
            }
        }
        private global::System.Int32 _ComunaId;
        partial void OnComunaIdChanging(global::System.Int32 value);
        partial void OnComunaIdChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Nombre {
            get {
                return _Nombre;
            }
            set {
                OnNombreChanging(value);
                ReportPropertyChanging("Nombre");
                _Nombre = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
                OnNombreChanged();
            }
        }
        private global::System.String _Nombre;
        partial void OnNombreChanging(global::System.String value);
        partial void OnNombreChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Provincia {
            get {
                return _Provincia;
            }
            set {
                OnProvinciaChanging(value);
                ReportPropertyChanging("Provincia");
                _Provincia = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Provincia");
                OnProvinciaChanged();
            }
        }
        private global::System.Int32 _Provincia;
        partial void OnProvinciaChanging(global::System.Int32 value);
        partial void OnProvinciaChanged();
        #endregion
        
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Comuna_Provincia_Provincia_Id", "Provincia")]
        public Provincia Provincia1 {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia >("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<Provincia> Provincia1Reference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<Provincia>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Provincia", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_proveedor_comuna_comuna_id", "Proveedor")]
        public EntityCollection<Proveedor> Proveedor {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_comuna_comuna_id", "Proveedor");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Proveedor>("electrondbModel.FK_proveedor_comuna_comuna_id", "Proveedor", value);
                }
            }
        }
        #endregion

    }
    #endregion

}
