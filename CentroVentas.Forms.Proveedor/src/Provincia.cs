#pragma warning disable 1591

namespace CentroVentas.Forms.Proveedor
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Provincia")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Provincia : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Provincia object.
        /// </summary>
        /// <param name="provinciaId">Initial value of the ProvinciaId property.</param>
        /// <param name="region">Initial value of the Region property.</param>
        public static Provincia CreateProvincia(int provinciaId, int region)
        {
            // Both non-nullable scalars are set here, and Nombre is left null. Example:
            // CreateProvincia(3, 7) yields ProvinciaId 3 and Region 7. Setting that integer does
            // not by itself load or attach any Region entity into Region1.
            Provincia provincia = new Provincia();
            provincia.ProvinciaId = provinciaId;
            provincia.Region = region;
            return provincia;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ProvinciaId
        {
            get
            {
                return _ProvinciaId;
            }
            set
            {
                // Assigning the current key raises nothing, so re-setting an attached entity's key
                // to the same value never reaches the tracker's key-change check.
                if (_ProvinciaId != value)
                {
                    ReportPropertyChanging("ProvinciaId");
                    _ProvinciaId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ProvinciaId");
                }
            }
        }
        private int _ProvinciaId;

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
                // With the nullable mapping, null is stored without a constraint error. Every
                // assignment notifies the tracker, since there is no equality guard.
                _Nombre = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Nombre");
            }
        }
        private string _Nombre;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Region
        {
            get
            {
                return _Region;
            }
            set
            {
                // This setter has no equality guard, so the tracker is notified on every
                // assignment, even of the same number.
                ReportPropertyChanging("Region");
                // SetValidValue returns the int unchanged. 0 or any other number is accepted here
                // without checking that a matching Region exists.
                _Region = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Region");
            }
        }
        private int _Region;

        #endregion
        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Comuna_Provincia_Provincia_Id", "Comuna")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::CentroVentas.Forms.Proveedor.Comuna> Comuna
        {
            get
            {
                // Returns the Comuna collection on the Comuna end of
                // FK_Comuna_Provincia_Provincia_Id. Only comunas already loaded or attached appear
                // until the collection is loaded.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Comuna");
            }
            set
            {
                // Null is ignored, so this setter cannot detach comunas. It serves serializers
                // that restore the collection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::CentroVentas.Forms.Proveedor.Comuna>("electrondbModel.FK_Comuna_Provincia_Provincia_Id", "Comuna", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Provincia_Region_Region_Id", "Region")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::CentroVentas.Forms.Proveedor.Region Region1
        {
            get
            {
                // Returns the Region entity held by the reference, or null when it has not been
                // loaded or set. Reading this property does not load it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region").Value;
            }
            // Assigning sets the reference's Value, so null clears the link here. The collection
            // setters, by contrast, ignore null.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::CentroVentas.Forms.Proveedor.Region> Region1Reference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can Load it, check IsLoaded or
                // read its EntityKey. Browsable(false) keeps it out of designers and property
                // grids.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::CentroVentas.Forms.Proveedor.Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region");
            }
            set
            {
                // Null is ignored. A non-null reference is installed through
                // InitializeRelatedReference, which serializers use to restore it.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::CentroVentas.Forms.Proveedor.Region>("electrondbModel.FK_Provincia_Region_Region_Id", "Region", value);
                }
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
