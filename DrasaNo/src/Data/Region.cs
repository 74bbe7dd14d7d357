/*
 * Maps the Region entity of electrondbModel onto an Entity Framework EntityObject with a key and
 * an optional Nombre. Setters report each change to the context's tracker, and the Provincia
 * navigation collection is read through the RelationshipManager. Provincia.Region1 is the other
 * end of the same relationship.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace DrasaNo.Data
{
    [EdmEntityTypeAttribute(NamespaceName="electrondbModel", Name="Region")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Region : EntityObject
    {
        /// <summary>
        /// Sets only the key, so Nombre remains null until it is assigned.
        /// </summary>
        public static Region CreateRegion(int regionId)
        {
            Region region = new Region();
            region.RegionId = regionId;
            return region;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int RegionId
        {
            get
            {
                return this._RegionId;
            }
            set
            {
                // Re-assigning the same key is a no-op and raises no notifications.
                if (this._RegionId != value)
                {
                    this.ReportPropertyChanging("RegionId");
                    this._RegionId = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("RegionId");
                }
            }
        }
        private int _RegionId;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Nombre
        {
            get
            {
                return this._Nombre;
            }
            set
            {
                // Passing true permits null, which matches IsNullable=true; unlike the key setter,
                // every assignment raises notifications.
                this.ReportPropertyChanging("Nombre");
                this._Nombre = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Nombre");
            }
        }
        private global::System.String _Nombre;

        #region Navigation Properties

        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("electrondbModel", "FK_Provincia_Region_Region_Id", "Provincia")]
        public EntityCollection<Provincia> Provincia
        {
            get
            {
                // Returns the Provincia rows on the many side of FK_Provincia_Region_Region_Id,
                // with this Region as the single end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Provincia>("electrondbModel.FK_Provincia_Region_Region_Id", "Provincia");
            }
            set
            {
                // Assigning null is ignored and leaves the existing collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Provincia>("electrondbModel.FK_Provincia_Region_Region_Id", "Provincia", value);
                }
            }
        }

        #endregion

    }
}
