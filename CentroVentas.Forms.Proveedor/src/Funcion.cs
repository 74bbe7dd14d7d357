namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// IsReference=true makes the DataContractSerializer write each entity once and refer to it
    /// after that. An entity reached twice through navigation properties is therefore not
    /// duplicated or followed in a loop.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Funcion")]
    public class Funcion : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Primitive Properties
    
        private int _FuncionId;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int FuncionId
        {
            get
            {
                return _FuncionId;
            }
            set
            {
                // Assigning the current FuncionId raises no notification. For example,
                // CreateFuncion(0) sends nothing because 0 is already the field's default.
                if (_FuncionId != value)
                {
                    ReportPropertyChanging("FuncionId");
                    _FuncionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FuncionId");
                }
            }
        }
    
        private string _Nombre;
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
                ReportPropertyChanging("Nombre");
                // Nombre and Descripcion both accept null. CreateFuncion sets only the key, so
                // both start null.
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
            }
        }
    
        private string _Descripcion;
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
                ReportPropertyChanging("Descripcion");
                _Descripcion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Descripcion");
            }
        }
    
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Permisos_Funcion_Funcion_Id", "Permisos")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<Permisos> Permisos
        {
            get
            {
                // Permisos is a DataMember but carries XmlIgnore and SoapIgnore. It is written by
                // the DataContractSerializer, which handles references, and left out of
                // XmlSerializer output.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Permisos");
            }
            set
            {
                // Null is skipped. A non-null value is passed to InitializeRelatedCollection,
                // which wires an existing collection in, for example after deserialization.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Permisos>("electrondbModel.FK_Permisos_Funcion_Funcion_Id", "Permisos", value);
                }
            }
        }

        #endregion
        #region Factory Method
    
        /// <summary>
        /// Create a new Funcion object.
        /// </summary>
        /// <param name="funcionId">Initial value of the FuncionId property.</param>
        public static Funcion CreateFuncion(int funcionId)
        {
            Funcion funcion = new Funcion();
            // The key goes through the property rather than the field, so a tracked copy gets the
            // same key-change handling as any other assignment.
            funcion.FuncionId = funcionId;
            return funcion;
        }

        #endregion
    }
}
