/*
 * Maps the Region entity of electrondbModel. It has an integer key, a nullable name, and the
 * collection of Provincia entities on the many side of FK_Provincia_Region_Region_Id, the same
 * association that Provincia reaches through Region1. Scalar setters notify the change tracker
 * around each write, and CreateRegion builds a detached instance with only the key set.
 */
#pragma warning disable 1591

namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Region")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Region : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Region object.
        /// </summary>
        /// <param name="regionId">Initial value of the RegionId property.</param>
        public static Region CreateRegion(int regionId)
        {
            // Example: CreateRegion(7) yields RegionId 7 and a null Nombre. Provinces whose
            // Region1 points to this instance show up in its Provincia collection once they are
            // loaded or attached.
            Region region = new Region();
            region.RegionId = regionId;
            return region;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int RegionId
        {
            get
            {
                return _RegionId;
            }
            set
            {
                // An unchanged key raises no notifications, so re-assigning the same id stays
                // clear of the tracker's key-change check.
                if (_RegionId != value)
                {
                    ReportPropertyChanging("RegionId");
                    _RegionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RegionId");
                }
            }
        }
        private int _RegionId;
    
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
                ReportPropertyChanging("Nombre");
                // With the nullable mapping, null is stored without error. Every assignment
                // notifies the tracker, since there is no equality guard.
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
            }
        }
        private string _Nombre;

        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Provincia_Region_Region_Id", "Provincia")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Provincia> Provincia
        {
            get
            {
                // Resolves the provinces from the association name and the Provincia role. This is
                // the opposite end of Provincia.Region1Reference, and both ends belong to the same
                // relationship.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Provincia>("electrondbModel.FK_Provincia_Region_Region_Id", "Provincia");
            }
            set
            {
                // Null is ignored rather than clearing the relationship. The setter lets
                // serializers install a deserialized collection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Provincia>("electrondbModel.FK_Provincia_Region_Region_Id", "Provincia", value);
                }
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
